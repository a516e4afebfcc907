/*
 * Checks the ad, push and social services through host commands. Here "fill" makes an ad ready,
 * the ad tests count logged showings, and the social tests read Social's reports after sign-in.
 */
using UnityEngine;
using Xunit;

public class ServiceTests : HostTest
{
    [Fact]
    public void OneAdManagerSurvivesSceneLoads()
    {
        // Resetting again drops the constructor's start, so both ads are filled before the host
        // starts.
        EngineLoop.Reset();
        Run("fill rewarded", "fill interstitial");
        Host.Start();
        AdManager first = AdManager.Instance;
        Run("Menu goMainMenu", "Menu onPlay");
        Assert.Equal(1, Count("Show interstitial"));
        Assert.Equal(2, Count("ironSource init")); // the constructor's start and this one
        Assert.Same(first, Find("Ads").GetComponent<AdManager>());
        // Object's bool conversion confirms that the kept instance was not destroyed by either
        // scene load.
        Assert.True(first);
    }

    [Fact]
    public void RewardedVideoOnEveryNthCallWhenAvailable()
    {
        Run("fill rewarded");
        for (int call = 1; call <= 6; call++)
        {
            Run("Ads ShowRewardedVideoAd 3");
            // One fill gives one showing: none on calls 1 and 2, then one from call 3 on, and
            // still one at call 6.
            Assert.Equal(call < 3 ? 0 : 1, Count("Show rewarded video"));
        }
    }

    [Fact]
    public void RewardedVideoFallsBackToAnInterstitial()
    {
        // With only an interstitial filled, asking for a rewarded video shows the interstitial
        // instead.
        Run("fill interstitial", "Ads ShowRewardedVideoAd");
        Assert.Equal(1, Count("Show interstitial"));
        Run("fill rewarded");
        Assert.True(AdManager.Instance.IsRewardedVideoReady);
        Run("Ads ShowRewardedVideoAd");
        Assert.Equal(1, Count("Show rewarded video"));
        Assert.Equal(1, Count("Show interstitial"));
        Assert.False(AdManager.Instance.IsRewardedVideoReady);
    }

    [Fact]
    public void InterstitialRepeatsWhileOneIsReady()
    {
        Run("Ads InvokeInterstitialAd 1", "frames 60");
        // Each fill is shown once within the 50 frames after it, which gives two showings in all.
        Run("fill interstitial", "frames 50", "fill interstitial", "frames 50");
        Assert.Equal(2, Count("Show interstitial"));
    }

    [Fact]
    public void SetIronSourceInitsThenAsksForAVideo()
    {
        EngineLoop.Reset();
        Run("fill rewarded");
        Host.Start();
        // Matching both lines as one string shows that the video request is logged straight after
        // the init.
        Assert.Equal(1, Count("ironSource init YOUR_IRONSOURCE_APP_KEY\nShow rewarded video"));
    }

    [Fact]
    public void FullFuelOnlyForFuel100()
    {
        // Neither a different amount nor a different key sets full fuel.
        Run("push FUEL 1000", "push OTHER 100");
        Assert.Equal(0, Count("SetFullFuel"));
        Run("push FUEL 100");
        Assert.Equal(1, Count("SetFullFuel"));
    }

    [Fact]
    public void FirstTapSignsInThenBoardsShow()
    {
        Run("Social ShowAchievement");
        Assert.True(Social.localUser.authenticated);
        // The first tap only signed in, and these later taps each show their board once.
        Run("Social ShowLeaderboard", "Social ShowAchievement", "Menu onPlay");
        Assert.Equal(1, Count("Show leaderboard"));
        Assert.Equal(1, Count("Show achievements"));
        Assert.True(GPGSManager.Instance);
    }

    [Fact]
    public void LeaderboardGetsWholeMoneyOnlyWhenSignedIn()
    {
        Run("Social AddToLeaderBorad 123.99");
        Assert.Empty(Social.reports);
        Run("Social ShowLeaderboard", "Social AddToLeaderBorad 123.99");
        // 123.99 is reported as 123, truncated rather than rounded.
        Assert.Equal(123, Social.reports["YOUR_LEADERBOARD_TOY_TAXI_ID"]);
    }

    [Fact]
    public void MoneyAchievementIsTheHighestTierReached()
    {
        Run("Social ShowLeaderboard");
        string[] tiers = { "5000.0 GOD_OF_DRIVING", "500.0 SUPER_RICH", "100.0 100", "50.0 50", "10.0 10", "9.99 FIRST_MISSION" };
        for (int i = 0; i < tiers.Length; i++)
        {
            string[] tier = tiers[i].Split(' ');
            Run("prefs Money " + tier[0], "Social CheckMoneyAchievement");
            // Money falls tier by tier, and each check adds exactly one key, for the highest tier
            // the money reaches: at 50.0 there are four reports, the newest for the 50 tier.
            Assert.Equal(i + 1, Social.reports.Count);
            Assert.True(Social.reports.ContainsKey("YOUR_ACHIEVEMENT_" + tier[1] + "_ID"));
        }
    }

    [Fact]
    public void TutorialAndRashDriveReportOnTheirExactValues()
    {
        Run("Social ShowLeaderboard", "Social TutorialCompleted", "prefs RashDrive 4", "Social RashDriverAchievmentCompleted",
            "prefs RashDrive 6", "Social RashDriverAchievmentCompleted");
        Assert.Empty(Social.reports);
        // Only a Tutorial value of 1 and a RashDrive value of exactly 5 report, while 4 and 6 do
        // not.
        Run("prefs Tutorial 1", "Social TutorialCompleted", "prefs RashDrive 5", "Social RashDriverAchievmentCompleted");
        Assert.True(Social.reports.ContainsKey("YOUR_ACHIEVEMENT_TUTORIAL_ID"));
        Assert.True(Social.reports.ContainsKey("YOUR_ACHIEVEMENT_RASH_DRIVING_ID"));
    }
}
