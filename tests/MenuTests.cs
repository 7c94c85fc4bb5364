/*
 * Walks the menu scenes, from logo and profile through the main menu with its rate prompt, exit
 * dialog and slideshow, level and environment choice and the vehicle showroom to the store and an
 * input field, checking the scene reached, the values saved and the console lines logged for
 * links, ads and store answers. Run starts each test fresh, which lets a first-visit or
 * every-third-visit rule be counted from zero.
 */
using System.Linq;
using CompleteProject;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void J1_ContinueOpensTheProfileOnTheFirstVisitAndTheMainMenuLater()
    {
        // On a first run Continue shows the profile dialog and hides the continue prompts.
        Run("click LogoScreenScrip.CountinueButtonClicked");
        Assert.True(Shown("ProfileDialog"));
        Assert.False(Shown("ContinueButton") || Shown("TapToContinue"));

        // A later visit to the logo in the same run goes straight to the main menu.
        Then("load Logo", "click LogoScreenScrip.CountinueButtonClicked");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void J2_TheProfileIsSavedAndBlanksBecomePlayerAndZeroZero()
    {
        // Name and age are saved as strings and read back through EngineHost.Prefs, because Int
        // gives -1 for any value that is not an int.
        Run("type LogoScreenScrip.Name Ann", "type LogoScreenScrip.Age 12", "click LogoScreenScrip.OkButtonClicked");
        Assert.Equal(("Ann", "12", "MainMenu"), (EngineHost.Prefs["UserName"], EngineHost.Prefs["UserAge"], Scene));

        // A fresh run with both fields left blank saves Player and 00.
        Run("click LogoScreenScrip.OkButtonClicked");
        Assert.Equal(("Player", "00"), (EngineHost.Prefs["UserName"], EngineHost.Prefs["UserAge"]));
    }

    [Fact]
    public void J3_TheRatePromptShowsEveryThirdVisitUntilRated()
    {
        // Visits are counted from the fresh start: the first two loads show no prompt, and the
        // third shows it in place of the menu buttons.
        Run("load MainMenu", "load MainMenu");
        Assert.False(Shown("RateUsDialog"));
        Then("load MainMenu");
        Assert.True(Shown("RateUsDialog") && !Shown("MainMenuButtons"));

        // Later only closes the prompt; it comes back three visits on, at the sixth load, where
        // Like opens the store page and stores AlreadyRated 1.
        Then("click MainMenuScriptNew.LaterButtonClicked");
        Assert.True(!Shown("RateUsDialog") && Shown("MainMenuButtons"));

        Then("load MainMenu", "load MainMenu", "load MainMenu");
        string output = Then("click MainMenuScriptNew.LikeButtonClicked");
        Assert.Contains("OpenURL: market://details", output);
        Assert.Equal(1, Int("AlreadyRated"));

        // Once rated, three further visits bring no prompt.
        Then("load MainMenu", "load MainMenu", "load MainMenu");
        Assert.False(Shown("RateUsDialog"));
    }

    [Fact]
    public void J4_PlayFreeModeAndMoreAppsLeaveTheMainMenu()
    {
        // Play stores ModeSelection 1 and goes to level selection; free mode stores 0 and goes to
        // environment selection.
        Run("load MainMenu", "click MainMenuScriptNew.PlayButtonClicked");
        Assert.Equal(("LevelSelection", 1), (Scene, Int("ModeSelection")));

        Then("load MainMenu", "click MainMenuScriptNew.FreeModeButtonClicked");
        Assert.Equal(("Environment Selection", 0), (Scene, Int("ModeSelection")));

        Assert.Contains("OpenURL: https://play.google.com/store/apps/dev", Then("load MainMenu", "click MainMenuScriptNew.MoreAppsButtonClicked"));
    }

    [Fact]
    public void J5_EscapeOrQuitShowsAnAdAndTheExitDialog()
    {
        // Escape logs an interstitial and shows the exit dialog in place of the menu buttons.
        string output = Run("load MainMenu", "key Escape");
        Assert.Contains("Interstitial", output);
        Assert.True(Shown("ExitDialog") && !Shown("MainMenuButtons"));

        Then("click MainMenuScriptNew.NoButtonClicked");
        Assert.True(!Shown("ExitDialog") && Shown("MainMenuButtons"));

        // The Quit button opens the same dialog; only Yes quits, which sets EngineHost.HasQuit
        // through Application.Quit.
        Then("click MainMenuScriptNew.QuitButtonClicked");
        Assert.True(Shown("ExitDialog"));
        Then("click MainMenuScriptNew.YesButtonClicked");
        Assert.True(EngineHost.HasQuit);
    }

    [Fact]
    public void J6_TheSlideshowShowsOneImageEverySixSecondsAndWraps()
    {
        // Images change every 6 s: 6.1 s shows img2, and 18 s more, 24.1 s in all, is past all
        // four images and back to img1.
        Run("load MainMenu");
        Assert.Equal("img1", Showing());
        Then("wait 6.1");
        Assert.Equal("img2", Showing());
        Then("wait 18");
        Assert.Equal("img1", Showing());
    }

    /// <summary>
    /// Joins the name of every shown image, so a single name as result also proves the others are
    /// hidden.
    /// </summary>
    static string Showing() => string.Join(",", new[] { "img1", "img2", "img3", "img4" }.Where(Shown));

    [Fact]
    public void J7_LevelsAboveTotalLevelsAreLockedAndAChosenLevelOpensBusSelection()
    {
        // With totalLevels never set only level 1 is open; setting it to 3 opens levels 1 to 3.
        Run("load LevelSelection");
        Assert.True(!Shown("Lock1") && Shown("Lock2") && Shown("Lock10"));

        PlayerPrefs.SetInt("totalLevels", 3);
        Then("load LevelSelection");
        Assert.True(!Shown("Lock3") && Shown("Lock4"));

        // The button index is one less than the level: 2 stores CurrentLevel 3.
        Then("click LevelSelectionScript.LevelButtonClicked 2");
        Assert.Equal(("BusSelection", 3), (Scene, Int("CurrentLevel")));

        Then("load LevelSelection", "click LevelSelectionScript.BackButtonClicked");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void J8_TheScrollListStoresTheLevelAndOpensEnvironmentSelection()
    {
        // The scroll list shifts the same way, 4 stores 5, but leads to environment selection.
        Run("load LevelSelection", "click LevelSelectionScriptScroll.LevelButtonClicked 4");
        Assert.Equal(("Environment Selection", 5), (Scene, Int("CurrentLevel")));

        Then("load LevelSelection", "click LevelSelectionScriptScroll.BackButtonClicked");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void J9_AnEnvironmentIsStoredAndOpensBusSelection()
    {
        // The environment number is kept as given, 2 stays 2, in GameConstants rather than in
        // prefs.
        Run("load Environment Selection", "click EnvironmentHandler.EnvironmentButtonClicked 2");
        Assert.Equal(("BusSelection", 2), (Scene, GameConstants.enviormentNo));

        Then("load Environment Selection", "click EnvironmentHandler.BackButtonClicked");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void J10_TheShowroomWrapsBothWaysAndTheTurntableSpins()
    {
        // Previous from the first vehicle wraps to Vehicle4, and two Next clicks go on through
        // Vehicle1 to Vehicle2.
        Run("load BusSelection", "click ObjectSelection.SelectPreviousObject");
        Assert.True(Shown("Vehicle4") && !Shown("Vehicle1"));
        Then("click ObjectSelection.SelectNextObject", "click ObjectSelection.SelectNextObject");
        Assert.True(Shown("Vehicle2") && !Shown("Vehicle4") && !Shown("Vehicle1"));

        // The turntable turns 30 degrees a second, compared to one decimal place.
        float before = GameObject.Find("Turntable").transform.eulerAngles.y;
        Then("wait 1");
        Assert.Equal(30, GameObject.Find("Turntable").transform.eulerAngles.y - before, 1);
    }

    [Fact]
    public void J11_TheStoreAnswersUnpaidAndOnlyACompletedUnlockAllPurchaseOpensEveryLevel()
    {
        // Both store requests are answered with failures and no prefs are written, so both read
        // -1.
        string output = Run("load BusSelection", "click Purchaser.BuyNonConsumable", "click Purchaser.RestorePurchases");
        Assert.Contains("OnPurchaseFailed: FAIL", output);
        Assert.Contains("RestorePurchases FAIL. Not supported on this platform", output);
        Assert.Equal((-1, -1), (Int("totalLevels"), Int("InAppDone")));

        // Purchases go straight to the Purchaser found in the scene: the consumable leaves
        // totalLevels unset, while the non-consumable sets it to 10 with InAppDone 1, opening
        // every level.
        Purchaser purchaser = Script<Purchaser>();
        purchaser.ProcessPurchase(new PurchaseEventArgs(new Product(Purchaser.kProductIDConsumable)));
        Assert.Equal(-1, Int("totalLevels"));

        purchaser.ProcessPurchase(new PurchaseEventArgs(new Product(Purchaser.kProductIDNonConsumable)));
        Assert.Equal((10, 1), (Int("totalLevels"), Int("InAppDone")));
        Then("load LevelSelection");
        Assert.DoesNotContain(Enumerable.Range(1, 10), i => Shown("Lock" + i));
    }

    [Fact]
    public void J26_OkCopiesTheTypedTextIntoTheButtonLabel()
    {
        // Typing fills the field, and OK copies its text, spaces included, into the button label.
        Run("type InputFieldTestScript.inputfromuser hello there", "click InputFieldTestScript.OkButtonClicked");
        Assert.Equal("hello there", GameObject.Find("OkLabel").GetComponent<Text>().text);
    }
}
