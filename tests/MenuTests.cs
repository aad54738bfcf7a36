/*
 * Drives the main menu, settings, level selection and loading scenes from a fresh start with
 * nothing saved. It checks which panels show, what is saved in PlayerPrefs and what is printed.
 * Sprite reads the sprite name of a shown Image, which is how the highlighted control choice is
 * checked. Some tests flip PluginsInitialization flags partway through to see which taps are then
 * ignored or which buttons stay hidden.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    static string Sprite(string button) => Host.Shown<Image>(button).sprite.name;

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
        // Opening the exit panel starts the cross-promotion icons changing, and dismissing it
        // stops them; each message prints exactly once.
        Assert.Equal(1, TimesPrinted("Cross-promotion icons: changing"));
        Host.Click("Dismiss");
        Assert.True(IsShown("MainMenuPanel"));
        Assert.Equal(1, TimesPrinted("Cross-promotion icons: stopped"));
        Host.Click("Play");
        Assert.Equal("LevelSelection", Engine.Scene);
        Host.Click("Back");
        Host.Click("Exit");
        Host.Click("ExitButton");
        // ExitButton quits the game, which shows in Engine.Quitted.
        Assert.True(Engine.Quitted);
    }

    [Fact]
    public void ControlChoiceIsSavedAndHighlighted()
    {
        Host.Click("Setting");
        // With nothing saved, Buttons is the selected control, and each choice lights exactly one
        // On sprite.
        Assert.Equal(new[] { "ButtonsOn", "SteeringOff", "TiltOff" }, new[] { Sprite("Buttons"), Sprite("Steering"), Sprite("Tilt") });
        Host.Click("Steering");
        Assert.Equal(new[] { "ButtonsOff", "SteeringOn", "TiltOff" }, new[] { Sprite("Buttons"), Sprite("Steering"), Sprite("Tilt") });
        Host.Click("Tilt");
        // Tilt is saved as Control 3, and the highlight survives leaving the menu and coming back.
        Assert.Equal(3, PlayerPrefs.GetInt("Control"));
        Host.Click("CloseSetting");
        Host.Click("Play");
        Host.Click("Back");
        Host.Click("Setting");
        Assert.Equal(new[] { "ButtonsOff", "SteeringOff", "TiltOn" }, new[] { Sprite("Buttons"), Sprite("Steering"), Sprite("Tilt") });
        Find<MainMenuUI>().ChangeControls(4);
        // A choice of 4 prints InValid Control Choice once and keeps both the saved 3 and the Tilt
        // highlight.
        Assert.Equal(1, TimesPrinted("InValid Control Choice"));
        Assert.Equal(3, PlayerPrefs.GetInt("Control"));
        Assert.Equal("TiltOn", Sprite("Tilt"));
    }

    [Fact]
    public void StoreLinksOpenOncePerTapOnlyWhenThePluginIsReady()
    {
        Host.Click("RateUs");
        Assert.Equal(1, TimesPrinted("Open URL: https://play.google.com/store/apps/details?id=com.example.parking"));
        Host.Click("Setting");
        Host.Click("MoreApps");
        Assert.Equal(1, TimesPrinted("Open URL: https://play.google.com/store/apps/developer?id=example"));
        PluginsInitialization.isPluginInitialized = false;
        Host.Click("MoreApps");
        Host.Click("CloseSetting");
        Host.Click("RateUs");
        // RateUs and MoreApps each open one page per tap, but after isPluginInitialized is cleared
        // no more pages open, so exactly two Open URL lines appear.
        Assert.Equal(2, Printed.ToString().Split("Open URL").Length - 1);
    }

    [Fact]
    public void VolumesAreSavedAndAppliedToMusicAndEngines()
    {
        Host.Click("Setting");
        Host.Slide("Music", 0.3f);
        Host.Slide("Sound", 0.4f);
        // Music volume goes straight to MusicSource and still holds in the LevelSelection and
        // GamePlay scenes.
        Assert.Equal(0.3f, Named("MusicSource").GetComponent<AudioSource>().volume);
        Assert.Equal((0.3f, 0.4f), (PlayerPrefs.GetFloat("Music"), PlayerPrefs.GetFloat("Sound")));
        Host.Click("CloseSetting");
        Host.Click("Play");
        Assert.Equal(0.3f, Named("MusicSource").GetComponent<AudioSource>().volume);
        Host.Click("Level1");
        Host.Wait(0.5f);
        Assert.Equal(0.3f, Named("MusicSource").GetComponent<AudioSource>().volume);
        Host.Click("Ok");
        Host.Click("Pause");
        // The pause menu's Sound slider starts at the saved 0.4.
        Assert.Equal(0.4f, Host.Shown<Slider>("Sound").value);
        Host.Slide("Sound", 0.7f);
        foreach (string heavy in new[] { "Truck", "ForkLifter" })
        {
            EVP.VehicleAudio.EngineVolumes engine = Named(heavy).GetComponent<EVP.VehicleAudio>().engine;
            // Moving Sound in play sets idle volume, throttle boost and max volume of both the
            // truck and fork lifter engines to the slider value, here 0.7.
            Assert.Equal((0.7f, 0.7f, 0.7f), (engine.idleVolume, engine.throttleVolumeBoost, engine.maxVolume));
        }
        Assert.Equal(0.7f, PlayerPrefs.GetFloat("Sound"));
    }

    [Fact]
    public void RemovedAdsKeepTheRemoveAdsButtonsHidden()
    {
        Find<MainMenuUI>().RemoveAdsFunction();
        Host.Click("Play");
        Host.Click("Back");
        Host.Click("Setting");
        // After RemoveAdsFunction, the settings RemoveAds button stays hidden.
        Assert.False(IsShown("RemoveAds"));
        PluginsInitialization.isRemoveAds = true;
        Host.Click("CloseSetting");
        PlayLevel(1);
        GamePlayUIManager ui = Find<GamePlayUIManager>();
        // With isRemoveAds set, the level complete and times up RemoveAds buttons stay inactive in
        // gameplay.
        Assert.False(ui.LComplete.RemoveAds.gameObject.activeSelf || ui.TUp.RemoveAds.gameObject.activeSelf);
    }

    [Fact]
    public void LevelSelectionLocksFromProgressAndPlaysAnOpenLevelThroughLoading()
    {
        Host.Click("Play");
        // With nothing saved, levels 1 and 2 are open and levels 3 and 10 are locked.
        Assert.Equal(new[] { false, false, true, true }, new[] { 1, 2, 3, 10 }.Select(i => IsShown("Lock" + i)));
        Host.Click("Level3");
        // A tap on a locked level lands on its lock overlay, and the scene stays LevelSelection.
        Assert.Equal(1, TimesPrinted("The tap lands on Lock3"));
        Host.Wait(0.5f);
        Assert.Equal("LevelSelection", Engine.Scene);
        Host.Click("Back");
        Assert.Equal("MainMenu", Engine.Scene);
        PlayerPrefs.SetInt("Locked", 4);
        Host.Click("Play");
        // Setting Locked to 4 opens level 4 but not level 5.
        Assert.False(IsShown("Lock4"));
        Assert.True(IsShown("Lock5"));
        Host.Click("Level4");
        // An open level goes through the Loading scene, which hands over to GamePlay within half a
        // second.
        Assert.Equal("Loading", Engine.Scene);
        Host.Wait(0.5f);
        Assert.Equal("GamePlay", Engine.Scene);
        Assert.True(IsShown("Level4"));
    }

    [Fact]
    public void RewardedVideoUnlocksOneMoreLevelAndMovesOn()
    {
        Host.Click("Play");
        Assert.True(IsShown("Video2") && IsShown("Lock3"));
        Host.Click("Video2");
        // Video2 unlocks level 3 and moves the offer on to Video3, and the unlock is still there
        // after leaving and returning.
        Assert.True(IsShown("Video3") && !IsShown("Video2") && !IsShown("Lock3") && IsShown("Lock4"));
        Host.Click("Back");
        Host.Click("Play");
        Assert.True(IsShown("Video3") && !IsShown("Lock3"));
        PluginsInitialization.isPluginInitialized = false;
        Host.Click("Video3");
        // While the plugin is not ready, tapping Video3 leaves Lock4 in place.
        Assert.True(IsShown("Lock4"));
    }

    [Fact]
    public void LoadingBarFillsAndTheWheelTurnsBeforeGamePlay()
    {
        Host.Click("Play");
        Host.Click("Level1");
        Quaternion start = Named("Wheel").transform.rotation;
        Host.Wait(0.1f);
        float early = Host.Shown<Image>("LoadingBar").fillAmount;
        Host.Wait(0.2f);
        // During loading, the bar's fillAmount is above zero and rising, and the wheel's rotation
        // changes.
        Assert.True(Host.Shown<Image>("LoadingBar").fillAmount > early && early > 0f);
        Assert.NotEqual(start, Named("Wheel").transform.rotation);
        Host.Wait(0.2f);
        Assert.Equal("GamePlay", Engine.Scene);
    }
}
