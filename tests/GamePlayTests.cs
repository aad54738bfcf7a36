/*
 * Plays levels from the main menu and checks what the gameplay scene shows and does: the objective
 * panel with frozen time, pedals, gears and brake, the three steering modes, the controls each
 * vehicle gets, parking stages, level completion with saved progress, pause, and the countdown
 * with its video extension. Each test enters through GameTest's PlayLevel, so it starts from a
 * fresh menu with nothing saved. It then clicks, holds and waits through Host and reads state back
 * through Named, IsShown, TextOf and the VehicleController fields. Most tests click Ok first,
 * because time stays frozen until the objective panel is dismissed.
 */
using System.Linq;
using EVP;
using UnityEngine;
using Xunit;

public class GamePlayTests : GameTest
{
    static Vector3 At(string vehicle) => Named(vehicle).transform.position;

    /// <summary>
    /// Speed is signed: the gear test below expects it to drop below zero in reverse.
    /// </summary>
    static float Speed(string vehicle) => Named(vehicle).GetComponent<VehicleController>().speed;

    [Fact]
    public void StartShowsTheChosenLevelWithItsObjectiveWhileTimeIsFrozen()
    {
        PlayLevel(2);
        // Of Level1 to Level10, only Level2 may be active, so choosing a level shows just that
        // level's root.
        Assert.Equal(new[] { "Level2" }, Enumerable.Range(1, 10).Select(i => "Level" + i).Where(IsShown));
        Assert.True(IsShown("Truck"));
        // The truck starts at child 0 of child 1 of the level root.
        Assert.Equal(Named("Level2").transform.GetChild(1).GetChild(0).position, At("Truck"));
        Assert.Equal("Park the truck in its spot", TextOf("ObjectiveText"));
        Assert.Equal(0f, Time.timeScale);
        // The 3-second wait with the objective still up shows the countdown does not run yet: the
        // timer reads 00 : 59 right after Ok, and 00 : 57 two seconds later.
        Host.Wait(3f);
        Host.Click("Ok");
        Assert.True(IsShown("GamePlayPanel") && !IsShown("ObjectivePanel"));
        Assert.Equal("00 : 59", TextOf("Timer"));
        Host.Wait(2f);
        Assert.Equal("00 : 57", TextOf("Timer"));
    }

    [Fact]
    public void PedalsGearBoxAndBrakeDriveTheVehicle()
    {
        PlayLevel(1);
        Host.Click("Ok");
        Drive("Forward", 1f);
        // One second of forward pedal must give a speed above 4 and carry the truck past z = -18.
        Assert.True(Speed("Truck") > 4f && At("Truck").z > -18f);
        Host.Hold("Brake");
        Host.Wait(0.5f);
        // Half a second of Brake must bring the speed to exactly zero, not just near it.
        Assert.Equal(0f, Speed("Truck"));
        Host.Release("Brake");
        Host.Hold("Forward");
        Host.Wait(1f);
        Host.Release("Forward");
        // GearBox switches to reverse, and in reverse the Back pedal replaces Forward.
        Host.Click("GearBox");
        Assert.True(IsShown("Back") && !IsShown("Forward"));
        Host.Hold("Back");
        Host.Wait(0.2f);
        float braking = Speed("Truck");
        // After 0.2 s on Back the truck, still rolling from the last second of throttle, has
        // slowed into the 0.1 to 3 range rather than reversing at once; one second later its speed
        // is negative.
        Assert.InRange(braking, 0.1f, 3f);
        Host.Wait(1f);
        Assert.True(Speed("Truck") < 0f);
        Host.Release("Back");
        Host.Click("GearBox");
        Host.Hold("Forward");
        float backwards = Speed("Truck");
        Host.Wait(0.1f);
        // Forward held for 0.1 s in reverse must raise speed by at least 1 and by no more than the
        // reverse speed. From -2, for example, the result must lie between -1 and 0, so the truck
        // never overshoots into forward motion.
        Assert.InRange(Speed("Truck") - backwards, 1f, -backwards);
        Host.Key("Return");
        Host.Wait(0.02f);
        // Return stops the truck: one 0.02 s step brings speed to zero, checked to one decimal
        // place.
        Assert.Equal(0f, Speed("Truck"), 1);
    }

    [Fact]
    public void SteeringFollowsTheSavedChoice()
    {
        PlayLevel(1);
        Host.Click("Ok");
        Host.Hold("Left");
        Drive("Forward", 1f);
        // In button mode, holding Left moves the truck to negative x.
        Assert.True(At("Truck").x < -0.1f);
        Host.Release("Left");
        Host.Click("Pause");
        Host.Click("Steering");
        Host.Click("Resume");
        // After Steering is chosen from the pause menu, a wheel turn of -400 saturates steerInput
        // at -1.
        Host.Steer(-400f);
        Drive("Forward", 1f);
        Assert.Equal(-1f, Named("Truck").GetComponent<VehicleController>().steerInput);
        Host.Click("Pause");
        Host.Click("Tilt");
        Host.Click("Resume");
        // In tilt mode steerInput follows a tilt of 0.5 directly, and a later tilt of 0.03 does
        // not replace it.
        Host.Tilt(0.5f);
        Assert.Equal(0.5f, Named("Truck").GetComponent<VehicleController>().steerInput);
        Host.Tilt(0.03f);
        Assert.Equal(0.5f, Named("Truck").GetComponent<VehicleController>().steerInput);
    }

    [Fact]
    public void TheForkLifterSteersInverted()
    {
        PlayLevel(3);
        Host.Click("Ok");
        Host.Hold("Left");
        Drive("Forward", 1f);
        // The same Left press that sends the truck to negative x sends the fork lifter to positive
        // x.
        Assert.True(At("ForkLifter").x > 0.1f);
    }

    [Fact]
    public void EachVehicleShowsItsOwnControls()
    {
        PlayLevel(1);
        Host.Click("Ok");
        // In button mode the truck shows pedals and Left/Right but neither the wheel nor the fork
        // slider.
        Assert.True(IsShown("Forward") && IsShown("Brake") && IsShown("Left") && IsShown("Right") && !IsShown("Steering") && !IsShown("ForkLifterSlider"));
        Host.Click("Pause");
        Host.Click("Steering");
        Host.Click("Resume");
        Assert.True(IsShown("Steering") && !IsShown("Left") && !IsShown("Right"));
        VehicleManager vehicles = Find<VehicleManager>();
        // Index 3 must then show JoyStick alone, and index 2 none of these controls. Index 4 shows
        // the fork slider even without a pause and resume.
        vehicles.ActivateVehiclebyIndex(3);
        Host.Click("Pause");
        Host.Click("Resume");
        Assert.Equal(new[] { "JoyStick" }, new[] { "JoyStick", "Forward", "Brake", "GearBox", "Left", "Right", "ForkLifterSlider" }.Where(IsShown));
        vehicles.ActivateVehiclebyIndex(2);
        Host.Click("Pause");
        Host.Click("Resume");
        Assert.Equal(new[] { "Pause" }, new[] { "Pause", "JoyStick", "Forward", "Brake", "GearBox", "Left", "Right", "ForkLifterSlider" }.Where(IsShown));
        vehicles.ActivateVehiclebyIndex(4);
        Assert.True(IsShown("ForkLifterSlider"));
    }

    [Fact]
    public void AParkedTruckIsFrozenAndTheNextStageBegins()
    {
        PlayLevel(1);
        Host.Click("Ok");
        Host.Hold("Forward");
        Host.Wait(4f);
        // Four seconds of throttle parks the truck in level 1. It is then kinematic and hidden,
        // and the car appears at Start2 with the next objective and time frozen again.
        Assert.True(Named("Truck").GetComponent<Rigidbody>().isKinematic);
        Assert.False(IsShown("Truck"));
        Assert.True(IsShown("Car"));
        Assert.Equal(Named("Start2").transform.position, At("Car"));
        Assert.Equal("Drive the car to the marker", TextOf("ObjectiveText"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void TheForkLiftsAndLevel3ShowsItsTruckWhileTheForkLifterIsOut()
    {
        PlayLevel(3);
        Assert.True(IsShown("Level3Truck"));
        Host.Click("Ok");
        Host.Slide("ForkLifterSlider", 1f);
        Host.Wait(1f);
        float raised = Named("Fork").transform.localPosition.y;
        // After one second at the slider's top the fork sits between 0.5 and 1. One second at zero
        // takes it below half that height, so it moves gradually rather than jumping.
        Assert.True(raised > 0.5f && raised < 1f);
        Host.Slide("ForkLifterSlider", 0f);
        Host.Wait(1f);
        Assert.True(Named("Fork").transform.localPosition.y < raised / 2f);
        Host.Hold("Forward");
        Host.Wait(4f);
        // Parking the fork lifter brings the truck back and hides both Level3Truck and the fork
        // slider.
        Assert.True(IsShown("Truck") && !IsShown("Level3Truck") && !IsShown("ForkLifterSlider"));
    }

    [Fact]
    public void Level9GiftDropShowsTheObjectAndBeginsTheNextStageAfterThreeSeconds()
    {
        PlayLevel(9);
        Host.Click("Ok");
        // After 3.6 s of driving, Gift is hidden and GiftStack shown; the fork lifter appears
        // within 2.5 s, and the car with its objective panel by 3 s.
        Drive("Forward", 3.6f);
        Assert.False(IsShown("Gift"));
        Assert.True(IsShown("GiftStack"));
        Host.Wait(2.5f);
        Assert.True(IsShown("ForkLifter"));
        Host.Wait(0.5f);
        Assert.True(IsShown("Car") && IsShown("ObjectivePanel"));
    }

    [Fact]
    public void TheFinalMarkerEndsTheLevelAndUnlocksTheNext()
    {
        PlayLevel(1);
        Host.Click("Ok");
        Host.Hold("Forward");
        Host.Wait(4f);
        Host.Click("Ok");
        Host.Wait(4f);
        // JollyLaugh must print exactly once across the whole four-second wait at the final
        // marker.
        Assert.Equal(1, TimesPrinted("Sound: JollyLaugh"));
        Assert.True(IsShown("EndAnimation") && IsShown("Decoration") && !IsShown("Marker"));
        // No main camera exists while the end animation plays; one exists again once the level
        // complete panel shows.
        Assert.Null(Camera.main);
        Host.Wait(2f);
        Assert.True(IsShown("LevelCompletePanel") && !IsShown("EndAnimation"));
        Assert.NotNull(Camera.main);
        Assert.Equal(("00 : 10", "7000"), (TextOf("Time"), TextOf("Cash")));
        // Finishing level 1 saves Level 1, RewardedVideo 2 and Locked 3, and Lock3 is hidden on
        // the next visit to level selection.
        Assert.Equal((1, 2, 3), (PlayerPrefs.GetInt("Level"), PlayerPrefs.GetInt("RewardedVideo"), PlayerPrefs.GetInt("Locked")));
        Host.Click("Home");
        Host.Click("Play");
        Assert.False(IsShown("Lock3"));
    }

    [Fact]
    public void ReplayingAnEarlierLevelUnlocksNothing()
    {
        PlayerPrefs.SetInt("Level", 3);
        PlayerPrefs.SetInt("RewardedVideo", 4);
        PlayLevel(2);
        Find<GamePlayUIManager>().LevelComplete();
        // Completing level 2 when Level is already 3 keeps Level and RewardedVideo as they were,
        // and Locked reads 2.
        Assert.Equal((3, 4, 2), (PlayerPrefs.GetInt("Level"), PlayerPrefs.GetInt("RewardedVideo"), PlayerPrefs.GetInt("Locked")));
    }

    [Fact]
    public void LevelCompleteGoesOnRestartsOrGoesHomeAndEndsAfterTheTenth()
    {
        PlayLevel(10);
        GamePlayUIManager ui = Find<GamePlayUIManager>();
        ui.LevelComplete();
        Host.Click("Restart");
        // Restart reloads the same level at its objective panel.
        Assert.True(IsShown("Level10") && IsShown("ObjectivePanel"));
        Find<GamePlayUIManager>().LevelComplete();
        Host.Click("Next");
        // Next after level 10 leads to the all-levels panel rather than to another level.
        Assert.True(IsShown("AllLevelsCompletePanel"));
        Host.Click("RateUs");
        Assert.Equal(1, TimesPrinted("Open URL: https://play.google.com/store/apps/details?id=com.example.parking"));
        Host.Click("Home");
        // By this point, going Home has printed the stopped line twice in total.
        Assert.Equal(2, TimesPrinted("Cross-promotion icons: stopped"));
        Assert.Equal("MainMenu", Engine.Scene);
        PlayLevel(1);
        Find<GamePlayUIManager>().LevelComplete();
        Host.Click("Next");
        // Next after level 1 shows Level2 while GameManager.Level reads 1, one less than the shown
        // number.
        Assert.True(IsShown("Level2") && GameManager.Level == 1);
    }

    [Fact]
    public void PauseFreezesTimeAndTheCountdownUntilResume()
    {
        PlayLevel(1);
        Host.Click("Ok");
        Host.Click("Pause");
        Assert.Equal(0f, Time.timeScale);
        Host.Wait(3f);
        Host.Click("Resume");
        // Three paused seconds leave the timer at 00 : 59, and one running second then brings it
        // to 00 : 58.
        Assert.Equal("00 : 59", TextOf("Timer"));
        Host.Wait(1f);
        Assert.Equal("00 : 58", TextOf("Timer"));
        Host.Click("Pause");
        Host.Click("Tilt");
        // Choosing Tilt in the pause menu highlights it and saves Control as 3, the same value the
        // main menu settings use.
        Assert.Equal(("TiltOn", 3), (Host.Shown<UnityEngine.UI.Image>("Tilt").sprite.name, PlayerPrefs.GetInt("Control")));
        Host.Click("Restart");
        Assert.Equal("Park the truck in its spot", TextOf("ObjectiveText"));
        Host.Click("Ok");
        Host.Click("Pause");
        Host.Click("Home");
        // Going Home from pause restores timeScale to 1, so frozen time does not carry into the
        // menu.
        Assert.Equal(("MainMenu", 1f), (Engine.Scene, Time.timeScale));
    }

    [Fact]
    public void TimesUpOffersAVideoThatGivesSixtySeconds()
    {
        PlayLevel(1);
        Host.Click("Ok");
        Host.Wait(59f);
        // The 60-second countdown ends in WatchVideoPanel. Watching restarts play with the timer
        // at 00 : 59.
        Assert.True(IsShown("WatchVideoPanel"));
        Host.Wait(2f);
        Host.Click("WatchVideo");
        Assert.True(IsShown("GamePlayPanel"));
        Assert.Equal("00 : 59", TextOf("Timer"));
        Host.Wait(59f);
        Host.Click("Close");
        Assert.True(IsShown("TimesUpPanel"));
        Host.Wait(2f);
        // The second time the countdown runs out, Close leads to TimesUpPanel, and two seconds
        // later the timer still reads 00 : 00.
        Assert.Equal("00 : 00", Find<GamePlayUIManager>().GPlay.TimerText.text);
    }
}
