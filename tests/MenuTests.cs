using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MainMenuOpensSettingsExitAndLevelSelection()
    {
        Assert.True(IsShown("Play") && IsShown("RateUs") && IsShown("Exit") && IsShown("Setting"));
        Host.Click("Setting");
        Assert.True(IsShown("SettingPanel") && !IsShown("MainMenuPanel"));
        Host.Click("CloseSetting");
        Assert.True(IsShown("MainMenuPanel") && !IsShown("SettingPanel"));
        Host.Click("Exit");
        Assert.True(IsShown("ExitPanel") && !IsShown("MainMenuPanel"));
        Assert.Equal(1, TimesPrinted("Cross-promotion icons: changing"));
        Host.Click("Dismiss");
        Assert.True(IsShown("MainMenuPanel"));
        Assert.Equal(1, TimesPrinted("Cross-promotion icons: stopped"));
        Host.Click("Play");
        Assert.Equal("LevelSelection", Engine.Scene);
        Host.Click("Back");
        Host.Click("Exit");
        Host.Click("ExitButton");
        Assert.True(Engine.Quitted);
    }
}
