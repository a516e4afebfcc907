/*
 * Presses the main menu's buttons through host commands and checks the active scene's build index,
 * the URLs and ad requests logged, Host.Main's quit path and the money text.
 */
using System.IO;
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
        // Restarting the host returns to the menu, so LoadTheGame is checked on its own.
        Host.Start();
        Run("Menu LoadTheGame");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void GoMainMenuLoadsTheMenu()
    {
        Run("prefs Tutorial 1", "Menu onPlay", "HUD goMainMenu");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.NotNull(Find("Menu"));
    }

    [Fact]
    public void LinksOpenTheirUrls()
    {
        Run("Menu Rateus", "Menu RateTheUs", "Menu MoreGames", "Menu FacebookLikes");
        Assert.Equal(2, Count("URL market://details?id=com.example.toytaxi2018"));
        // The prefix count of 3 includes the two full matches, so one more link opens a market URL
        // with another id.
        Assert.Equal(3, Count("URL market://details?id="));
        Assert.Equal(1, Count("URL https://www.facebook.com/examplegamespage/"));
    }

    [Fact]
    public void MoreGamesSendsAnInHouseAdRequest()
    {
        Run("Menu moreGames");
        Assert.Equal(1, Count("In-house ad request"));
    }

    [Fact]
    public void ExitQuitsAndTheHostEnds()
    {
        // The Rateus line after onExit shows that input following the quit is not acted on.
        System.Console.SetIn(new StringReader("Menu onExit\nMenu Rateus\n"));
        Host.Main();
        Assert.Equal(1, Count("Quit"));
        Assert.Equal(0, Count("Open URL"));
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
