using UnityEngine;
using Xunit;

public class ServiceTests : HostTest
{
    [Fact]
    public void FirstTapSignsInThenBoardsShow()
    {
        Run("Social ShowAchievement");
        Assert.True(Social.localUser.authenticated);
        Run("Social ShowLeaderboard", "Social ShowAchievement", "Menu onPlay");
        Assert.Equal(1, Count("Show leaderboard"));
        Assert.Equal(1, Count("Show achievements"));
        Assert.True(GPGSManager.Instance);
    }
}
