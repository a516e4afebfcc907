using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : HostTest
{
    [Fact]
    public void MoneyIsShownWithTwoDecimals()
    {
        Assert.Equal("0.00", Find("Money").GetComponent<Text>().text);
        Run("prefs Money 12.5", "Menu goMainMenu");
        Assert.Equal("12.50", Find("Money").GetComponent<Text>().text);
    }
}
