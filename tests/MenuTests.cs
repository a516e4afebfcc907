using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : HostTest
{
    [Fact]
    public void PlayLoadsTheDriveScene()
    {
        Run("Menu onPlay");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Host.Start();
        Run("Menu LoadTheGame");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void WatchVideoShowsARewardedVideo()
    {
        Run("fill rewarded", "Menu watchVideo");
        Assert.Equal(1, Count("Show rewarded video"));
    }

    [Fact]
    public void MoneyIsShownWithTwoDecimals()
    {
        Assert.Equal("0.00", Find("Money").GetComponent<Text>().text);
        Run("prefs Money 12.5", "Menu goMainMenu");
        Assert.Equal("12.50", Find("Money").GetComponent<Text>().text);
    }
}
