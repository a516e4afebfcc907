using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    public MenuTests()
    {
        EngineLoop.Reset();
    }

    [Fact]
    public void MoneyIsShownWithTwoDecimals()
    {
        var money = new GameObject("Money");
        money.AddComponent<Text>();
        money.AddComponent<MainMenuInit>();
        EngineLoop.RunFrames(1);
        Assert.Equal("0.00", money.GetComponent<Text>().text);

        PlayerPrefs.SetFloat("Money", 12.5f);
        var again = new GameObject("Money");
        again.AddComponent<Text>();
        again.AddComponent<MainMenuInit>();
        EngineLoop.RunFrames(1);
        Assert.Equal("12.50", again.GetComponent<Text>().text);
    }
}
