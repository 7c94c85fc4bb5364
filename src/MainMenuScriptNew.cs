/*
 * The main menu. It sets up Unity Ads, counts menu visits in PlayerPrefs to decide when to offer a
 * rating dialog, and sends the play buttons to their scenes after an interstitial ad. Escape or
 * Quit opens an exit dialog, showing a Unity ad if one is ready and an interstitial otherwise.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class MainMenuScriptNew : MonoBehaviour {
    public GameObject MainMenuButtons;
    public GameObject RateUsDialog;
    public GameObject ExitDialog;
    // Use this for initialization
    void Start () {
        Time.timeScale = 1f;
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        RateUsDialog.SetActive(false);
        ExitDialog.SetActive(false);
        MainMenuButtons.SetActive(true);
        // The visit counter starts at 1 and is checked before it is incremented. So the rating
        // dialog appears on the third visit, the sixth, and every later multiple of three, until
        // AlreadyRated is set.
        int showRateDialog = PlayerPrefs.GetInt("ShowRateDialog", 1);
        int alreadyRated = PlayerPrefs.GetInt("AlreadyRated");

        if (alreadyRated == 0 && showRateDialog % 3 == 0)
        {
            ShowRateDialog();
        }

        showRateDialog++;

        PlayerPrefs.SetInt("ShowRateDialog", showRateDialog);

    }

    public void FreeModeButtonClicked()
    {
        // ModeSelection 0 marks free mode and 1 marks level mode; each path stores it before
        // loading its scene.
        PlayerPrefs.SetInt("ModeSelection", 0);
        FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
        Application.LoadLevel("Environment Selection");

    }

    public void PlayButtonClicked()
    {
        PlayerPrefs.SetInt("ModeSelection", 1);
        FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();

        Application.LoadLevel("LevelSelection");
    }

    // Update is called once per frame
    void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ShowExitDialog();
        }
    }

    public void ShowRateDialog()
    {
        RateUsDialog.SetActive(true);
        MainMenuButtons.SetActive(false);
    }
    public void LikeButtonClicked()
    {
        // Setting AlreadyRated stops the rating dialog on every later visit; then the store
        // listing opens.
        PlayerPrefs.SetInt("AlreadyRated", 1);
        RateUsDialog.SetActive(false);
        MainMenuButtons.SetActive(true);
        Application.OpenURL("market://details?id=com.example.farm.harvesting.cargo.tractor");

    }

    public void LaterButtonClicked()
    {

        // Later does not set AlreadyRated, so the dialog comes back at the next multiple of three
        // visits.
        RateUsDialog.SetActive(false);
        MainMenuButtons.SetActive(true);

    }

    public void ShowExitDialog()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else
        {
            FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
        }
        MainMenuButtons.SetActive(false);
        ExitDialog.SetActive(true);

    }

    public void YesButtonClicked()
    {
        Application.Quit();

    }

    public void NoButtonClicked()
    {
        MainMenuButtons.SetActive(true);
        ExitDialog.SetActive(false);

    }

    public void QuitButtonClicked()
    {
        ShowExitDialog();
    }

    public void MoreAppsButtonClicked()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
    }



}
