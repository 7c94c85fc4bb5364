/*
 * Plays the levels through scripted commands and checks what the player sees and what is saved:
 * the frozen start and the countdown, rewards and unlocking, the fail, pause and control dialogs,
 * the camera buttons, the loading, final and fuel zones, obstacles, wheels and screenshots. Each
 * test begins with Run from a fresh start and goes on with Then from where the last commands left
 * the game, so prefs written between the two calls are in place for the following load. An object
 * counts as shown when GameObject.Find returns it, and Int reads -1 for a key never written.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
    /// <summary>
    /// Clicking OK on the objective dialog is what takes timeScale from 0 to 1, so tests that need
    /// time to pass send it right after the load.
    /// </summary>
    const string Ok = "click ObjectiveDialogScript.OkButtonClicked";

    /// <summary>
    /// Use only on objects that are shown, since Shown treats a null from GameObject.Find as
    /// hidden.
    /// </summary>
    static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    /// <summary>
    /// Gauges are checked as a fraction with a tolerance range, e.g. 0.4 to 0.6 half a second into
    /// the parking gauge.
    /// </summary>
    static float Fill(string name) => GameObject.Find(name).GetComponent<Image>().fillAmount;

    /// <summary>
    /// Looked up on each use, so after a reload it gives the tractor of the new scene.
    /// </summary>
    static Transform Tractor => GameObject.Find("Tractor").transform;

    /// <summary>
    /// Each row pairs a control option with whether the two arrow buttons and the steering wheel
    /// appear; tilt shows none of them.
    /// </summary>
    [Theory]
    [InlineData("ButtonsOptionClicked", true, false)]
    [InlineData("SteeringOptionClicked", false, true)]
    [InlineData("TiltOptionClicked", false, false)]
    public void J12_TheLevelStartsFrozenAndOkShowsTheControlsOfTheSetting(string option, bool buttons, bool steering)
    {
        // The level opens paused at timeScale 0 behind the objective dialog, with no driving
        // controls yet.
        Run("load Level1");
        Assert.True(Shown("Farming_Environment(Clone)") && Shown("ObjectiveDialog"));
        Assert.Equal(0, Time.timeScale);
        Assert.False(Shown("LeftButton") || Shown("RightButton") || Shown("Steering"));

        // The option is picked while still frozen; Ok then both resumes time and brings up the
        // controls that match it.
        Then("click PauseMenuScript." + option, Ok);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("ObjectiveDialog"));
        Assert.Equal((buttons, buttons, steering), (Shown("LeftButton"), Shown("RightButton"), Shown("Steering")));
    }

    [Fact]
    public void J13_TheCountdownShowsMinutesAndSecondsAndFailsTheLevelAtZero()
    {
        // Five seconds before Ok leave the timer blank, so the countdown does not run while the
        // level is frozen.
        Run("load Level1", "wait 5");
        Assert.Equal("", Text("TimeText"));

        // 54.5 s after Ok the clock reads 1 : 05 and 5 s more gives 1 : 00, in the form minutes,
        // space, colon, space, two-digit seconds.
        Then(Ok, "wait 54.5");
        Assert.Equal("1 : 05", Text("TimeText"));
        Then("wait 5");
        Assert.Equal("1 : 00", Text("TimeText"));

        // Sixty-one more seconds run the clock out: the fail sound plays, the fail dialog replaces
        // the controls and an interstitial is logged.
        string output = Then("wait 61");
        Assert.True(GameObject.Find("LevelFailSound").GetComponent<AudioSource>().isPlaying);
        Assert.True(Shown("GameFailDialog") && !Shown("LeftButton"));
        Assert.Contains("Interstitial", output);
    }

    [Fact]
    public void J14_BeatingTheNewestLevelUnlocksTheNextAndPaysThousandTimesTheLevel()
    {
        // Prefs are set after Run, so the fresh start comes before them and they hold when Level2
        // loads.
        Run();
        PlayerPrefs.SetInt("totalLevels", 2);
        PlayerPrefs.SetInt("CurrentLevel", 2);
        // Completing level 2 while totalLevels is 2 raises it to 3 and pays 2 × 1000 = 2000, then
        // stops the game at timeScale 0.
        Then("load Level2", Ok, "click GameplayScript.ShowGameComplete");
        Assert.Equal((3, 2000), (Int("totalLevels"), Int("UserCash")));
        Assert.True(Shown("GameCompleteDialog") && GameObject.Find("LevelCompleteSound").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0, Time.timeScale);

        // Replaying an older level leaves totalLevels at 3 but still pays 1 × 1000, taking cash
        // from 2000 to 3000.
        PlayerPrefs.SetInt("CurrentLevel", 1);
        Then("load Level1", Ok, "click GameplayScript.ShowGameComplete");
        Assert.Equal((3, 3000), (Int("totalLevels"), Int("UserCash")));
    }

    [Fact]
    public void J15_NextOpensTheNextLevelOrTheMainMenuAfterTen()
    {
        Run();
        // Next follows the stored CurrentLevel: 4 opens Level5 and stores 5.
        PlayerPrefs.SetInt("CurrentLevel", 4);
        Then("load Level4", "click GameplayScript.ShowGameComplete", "click GameCompleteScript.NextButtonClicked");
        Assert.Equal(("Level5", 5), (Scene, Int("CurrentLevel")));

        // After level 10 the stored level still goes up, to 11, but Next goes to the main menu
        // instead of another level.
        PlayerPrefs.SetInt("CurrentLevel", 10);
        Then("load Level10", "click GameplayScript.ShowGameComplete", "click GameCompleteScript.NextButtonClicked");
        Assert.Equal(("MainMenu", 11), (Scene, Int("CurrentLevel")));

        // Home goes to the main menu from a completed level.
        Then("load Level1", "click GameplayScript.ShowGameComplete", "click GameCompleteScript.HomeButtonClicked");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void J16_TheFailDialogAddsFuelAndDistanceOncePerFailAndRestartsOrGoesHome()
    {
        // Failing needs no Ok: it shows a price of 0 and stores a fuel amount from 1 to 19 with
        // distance at 20 per unit, e.g. 7 fuel and 140 distance.
        Run("load Level3", "click GameplayScript.ShowGameOver");
        Assert.Equal("0", Text("FailPrice"));
        int fuel = Int("FuelUsed");
        Assert.InRange(fuel, 1, 19);
        Assert.Equal(fuel * 20, Int("DistanceCoverd"));

        // Restart reloads Level3 at the objective dialog and leaves FuelUsed as it was, so the
        // values come from the fail and not from the reload.
        Then("click GameFailScript.RestartButtonClicked");
        Assert.Equal("Level3", Scene);
        Assert.True(Shown("ObjectiveDialog") && !Shown("GameFailDialog"));
        Assert.Equal(fuel, Int("FuelUsed"));

        // A second fail writes the pair again, still 20 distance per unit of fuel.
        Then("click GameplayScript.ShowGameOver");
        Assert.Equal(Int("FuelUsed") * 20, Int("DistanceCoverd"));
        Then("click GameOverScript.Home");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void J17_PauseStopsTheTimerUntilResumeAndRestartReloadsTheLevel()
    {
        // Escape 2 s into the level pauses it, logging an interstitial and setting timeScale to 0.
        string output = Run("load Level2", Ok, "wait 2", "key Escape");
        Assert.True(Shown("PauseDialog") && PauseMenuScript.isGamePaused);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("Interstitial", output);
        // This reading must stay the same across 3 s of waiting, since paused time does not reach
        // the countdown.
        string time = Text("TimeText");
        Then("wait 3");
        Assert.Equal(time, Text("TimeText"));

        // After resuming, one second is enough to change the reading.
        Then("click PauseMenuScript.ResumeButtonClicked", "wait 1");
        Assert.False(Shown("PauseDialog"));
        Assert.NotEqual(time, Text("TimeText"));

        // Restart is reached through the pause dialog and reloads the same scene, frozen again
        // behind the objective dialog.
        Then("click PauseMenuScript.PauseButtonClicked", "click PauseMenuScript.RestartButtonClicked");
        Assert.Equal(("Level2", 0f), (Scene, Time.timeScale));
        Assert.True(Shown("ObjectiveDialog"));

        Then("click PauseMenuScript.HomeButtonClicked");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void J18_TheControlOptionIsStoredAndShownChecked()
    {
        Run();
        // Controls holds 1 for buttons, 2 for steering and 3 for tilt, and the pause dialog checks
        // the stored one.
        PlayerPrefs.SetInt("Controls", 3);
        Then("load Level1", "click PauseMenuScript.PauseButtonClicked");
        Assert.True(Shown("TiltChecked") && !Shown("ButtonsChecked") && !Shown("SteeringChecked"));
        Assert.Equal(3, Int("Controls"));

        // Picking an option stores its number at once and swaps both the checkmark and the
        // controls on screen, with no Ok clicked in this test.
        Then("click PauseMenuScript.SteeringOptionClicked");
        Assert.Equal(2, Int("Controls"));
        Assert.True(Shown("SteeringChecked") && !Shown("TiltChecked") && Shown("Steering") && !Shown("LeftButton"));

        Then("click PauseMenuScript.ButtonsOptionClicked");
        Assert.Equal(1, Int("Controls"));
        Assert.True(Shown("ButtonsChecked") && !Shown("SteeringChecked") && Shown("LeftButton") && !Shown("Steering"));
    }

    [Fact]
    public void J19_TheViewTurnsAQuarterAClickAndCamerasAndLightsSwap()
    {
        // Each camera click turns the pivot 90 degrees about y.
        Run("load Level1", "click CameraButtonScript.CameraButtonClicked");
        Assert.Equal(90, GameObject.Find("CameraPivot").transform.eulerAngles.y);
        // Three more clicks make four turns, 360 degrees, which reads back as 0.
        Then("click CameraButtonScript.CameraButtonClicked", "click CameraButtonScript.CameraButtonClicked", "click CameraButtonScript.CameraButtonClicked");
        Assert.Equal(0, GameObject.Find("CameraPivot").transform.eulerAngles.y);

        // The top-view button toggles between the main and dashboard cameras.
        Then("click CameraButtonScript.TopViewCameraButtonClicked");
        Assert.True(!Shown("MainCamera") && Shown("DashBoardCamera"));
        Then("click CameraButtonScript.TopViewCameraButtonClicked");
        Assert.True(Shown("MainCamera") && !Shown("DashBoardCamera"));

        // The headlight button swaps Light1 for Light2 and the icon sprite from LightOn to
        // LightOff, and back on the second click.
        Then("click CameraButtonScript.HeadLightButtonClicked");
        Assert.True(!Shown("Light1") && Shown("Light2"));
        Assert.Equal("LightOff", GameObject.Find("LightIcon").GetComponent<Image>().sprite.name);
        Then("click CameraButtonScript.HeadLightButtonClicked");
        Assert.True(Shown("Light1") && !Shown("Light2"));
        Assert.Equal("LightOn", GameObject.Find("LightIcon").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void J20_TheLoadingZoneParksFillsTheTrailersAndSendsTheTractorOn()
    {
        // Half a second in the loading zone fills the gauge about halfway; the range allows for
        // frame steps.
        Run("load Level1", Ok, "enter ParkingPositionScript Player", "wait 0.5");
        Assert.InRange(Fill("LoadingGauge"), 0.4f, 0.6f);
        // Leaving before the gauge fills hides it, and after re-entering the full 1.1 s is waited
        // again.
        Then("leave ParkingPositionScript Player");
        Assert.False(Shown("LoadingGauge"));

        // 1.1 s in the zone completes the parking: the tractor is made kinematic and set to x 50
        // facing 90 degrees, and the parking camera and load button replace the main camera and
        // the zone marker.
        Then("enter ParkingPositionScript Player", "wait 1.1");
        Assert.True(Shown("ParkingCamera") && !Shown("MainCamera") && Shown("LoadButton") && !Shown("LoadingZoneMarker"));
        Assert.True(Tractor.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal((50f, 90f), (Tractor.position.x, Tractor.eulerAngles.y));

        // Loading is begun by the button the code calls milkButtonClicked; 2.5 s later the wheat
        // and its bar stand at about half.
        Then("click ParkingPositionScript.milkButtonClicked", "wait 2.5");
        Assert.True(Shown("SteamSpray") && !Shown("LoadButton"));
        Assert.InRange(GameObject.Find("Wheat").transform.localScale.y, 0.45f, 0.55f);
        Assert.InRange(Fill("WheatBarFill"), 0.45f, 0.55f);

        // After 8 s more loading is done: the wheat is at full height, the objective text changes
        // and the tractor is released under the main camera with the final zone shown.
        Then("wait 8");
        Assert.Equal(1, GameObject.Find("Wheat").transform.localScale.y);
        Assert.Equal("Transport Wheat \n to Godown", Text("ObjectiveText"));
        Assert.True(Shown("MainCamera") && Shown("FinalZone") && !Shown("WheatBar"));
        Assert.False(Tractor.GetComponent<Rigidbody>().isKinematic);

        // Checked one and two seconds after loading: the suspension first gets a spring of 160000
        // with target 0, then a target of 0.5.
        WheelCollider wheel = GameObject.Find("WheelCollider").GetComponent<WheelCollider>();
        Then("wait 1");
        Assert.Equal((160000f, 0f), (wheel.suspensionSpring.spring, wheel.suspensionSpring.targetPosition));
        Then("wait 1");
        Assert.Equal(0.5f, wheel.suspensionSpring.targetPosition);

        // Each passenger that arrives is hidden, and the loading zone stays until the third of
        // three has arrived.
        Then("enter PassengerEndPosition LoadingZonePassenger1", "enter PassengerEndPosition LoadingZonePassenger2");
        Assert.True(Shown("LoadingZone") && !Shown("LoadingZonePassenger1"));
        Then("enter PassengerEndPosition LoadingZonePassenger3");
        Assert.False(Shown("LoadingZone"));
        Assert.True(Shown("FinalZone"));
    }

    [Fact]
    public void J21_TheFinalZoneParksWalksThePassengersAndCompletesTheLevel()
    {
        // 1.1 s to park plus 10.5 s, the 2.5 + 8 of J20, leaves the tractor loaded and sent on to
        // the final zone.
        Run("load Level1", Ok, "enter ParkingPositionScript Player", "wait 1.1", "click ParkingPositionScript.milkButtonClicked", "wait 10.5");
        // As in the loading zone, leaving early hides the gauge.
        Then("enter FinalPositionScript Player", "wait 0.5", "leave FinalPositionScript Player");
        Assert.False(Shown("FinalGauge"));

        // Parking in the final zone freezes the tractor under the parking camera; the passengers
        // start walking only 1.5 s later, with splineMove enabled and the walk flag set.
        Then("enter FinalPositionScript Player", "wait 1.1");
        Assert.True(Shown("ParkingCamera") && !Shown("FinalZoneMarker") && Tractor.GetComponent<Rigidbody>().isKinematic);
        GameObject passenger = GameObject.Find("FinalZonePassenger1");
        Assert.False(passenger.GetComponent<SWS.splineMove>().enabled);
        Then("wait 1.5");
        Assert.True(passenger.GetComponent<SWS.splineMove>().enabled && passenger.GetComponent<Animator>().GetBool("walk"));

        // The level completes only when the third passenger reaches the end, paying 1000 for level
        // 1.
        Then("enter PassengerEndPositionFinalPosition FinalZonePassenger1", "enter PassengerEndPositionFinalPosition FinalZonePassenger2");
        Assert.False(Shown("GameCompleteDialog"));
        Then("enter PassengerEndPositionFinalPosition FinalZonePassenger3");
        Assert.True(Shown("GameCompleteDialog"));
        Assert.Equal(1000, Int("UserCash"));
    }

    [Fact]
    public void J22_TheFuelStopHoldsATruckFillsTheGasAndIsGone()
    {
        // Only the truck starts the fuel gauge; Player alone leaves it hidden.
        Run("load Level1", Ok, "enter ReachedParkingScript Player", "wait 1");
        Assert.False(Shown("FuelBar"));

        // One second after the truck enters, the gauge is near 0.4, and 1.5 s more parks the
        // tractor with the doorOpen image enabled.
        Then("enter ReachedParkingScript Truck", "wait 1");
        Assert.InRange(Fill("FuelBarFill"), 0.35f, 0.45f);
        Then("wait 1.5");
        Assert.True(!Shown("FuelBar") && Shown("ParkingCamera") && !Shown("MainCamera") && !Shown("parking path"));
        Assert.True(GameObject.Find("doorOpen").GetComponent<Image>().enabled && Tractor.GetComponent<Rigidbody>().isKinematic);

        // Filling the gas hides doorOpen and shows the gas bar; 1.5 s later the fuel stop is gone
        // and the tractor is released under the main camera.
        Then("click ReachedParkingScript.fillGasNow", "wait 1");
        Assert.True(Shown("GasBar") && !GameObject.Find("doorOpen").GetComponent<Image>().enabled);
        Then("wait 1.5");
        Assert.True(!Shown("FuelStop") && !Shown("GasBar") && Shown("MainCamera") && !Shown("ParkingCamera"));
        Assert.False(Tractor.GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void J23_OnlyTheTractorTouchingAnObstacleFailsTheLevel()
    {
        // A passenger touching the obstacle changes nothing; only Player fails the level.
        Run("load Level1", Ok, "enter ColliderHandler LoadingZonePassenger1");
        Assert.False(Shown("GameFailDialog"));
        Then("enter ColliderHandler Player");
        Assert.True(Shown("GameFailDialog"));
    }

    [Fact]
    public void J24_AWheelTurnsWithItsColliderRpm()
    {
        // After one second the wheel's x angle has turned with its collider's rpm; the range
        // allows for frame steps.
        Run("load Level1", Ok, "wait 1");
        Assert.InRange(GameObject.Find("Wheel").transform.eulerAngles.x, 58, 64);
    }

    [Fact]
    public void J25_FSavesTheNextNumberedScreenshot()
    {
        Run();
        // The screenshot number is stored: 4 makes the next shot Image5.png and the one after
        // Image6.png, leaving 6 saved.
        PlayerPrefs.SetInt("ImageName", 4);
        Assert.Contains("CaptureScreenshot: Image5.png", Then("load Level1", "key F"));
        Assert.Contains("CaptureScreenshot: Image6.png", Then("key F"));
        Assert.Equal(6, Int("ImageName"));
    }
}
