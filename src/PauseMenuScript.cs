/*
 * Drives the pause menu and the choice of steering input. The Controls preference (1 buttons, 2
 * steering, 3 tilt) decides which tick mark shows and which input objects are active. Pausing sets
 * the static isGamePaused flag, stops time and shows an ad, while resume, restart and home set
 * Time.timeScale back to 1.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class PauseMenuScript : MonoBehaviour {
    public GameObject PauseDialog;
    public static bool isGamePaused;
    public GameObject buttonschecked;
    public GameObject steeringchecked;
    public GameObject tiltchecked;
    public GameObject Steering;
    public GameObject LeftButton;
    public GameObject RightButton;
    int busNo;
    void Start () {
		if(PlayerPrefs.GetInt("Controls",1)==1)//buttons
        {
            buttonschecked.SetActive(true);
            steeringchecked.SetActive(false);
            tiltchecked.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Controls", 1) == 2)//steering
        {
            buttonschecked.SetActive(false);
            steeringchecked.SetActive(true);
            tiltchecked.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Controls", 1) == 3)//tilt
        {
            buttonschecked.SetActive(false);
            steeringchecked.SetActive(false);
            tiltchecked.SetActive(true);
        }
        // Writes the value back so the Controls key is stored even when it was missing and
        // defaulted to 1.
        PlayerPrefs.SetInt("Controls", PlayerPrefs.GetInt("Controls", 1));
        busNo = PlayerPrefs.GetInt("SelectedBus", 1);
        isGamePaused = false;
	}
	void Update () {
		
	}
    public void ShowPauseDailog()
    {
        PauseDialog.SetActive(true);
        Time.timeScale = 0;
    }
    public void HidePauseDialog()
    {
        PauseDialog.SetActive(false);
        Time.timeScale = 1;
    }
    public void PauseButtonClicked()
    {
        isGamePaused = true;
        ShowPauseDailog();
        Time.timeScale = 0;
        print(Time.timeScale);
        // Shows a Unity Ads ad when one is ready and otherwise falls back to the interstitial on
        // GoogleMobileAdsDemoScript, which must exist in the scene.
        if(Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else
        {
            FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
        }
        
    }
    
    public void ResumeButtonClicked()
    {
        isGamePaused = false;
        HidePauseDialog();
    }
    public void RestartButtonClicked()
    {
        isGamePaused = false;
        // Time.timeScale is global and survives a scene load, so it is reset to 1 first; otherwise
        // the reloaded level would start frozen.
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
    }
    public void HomeButtonClicked()
    {
        FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
        isGamePaused = false;
        Time.timeScale = 1;
        Application.LoadLevel("MainMenu");
    }
    /// <summary>
    /// Each option handler stores its code, moves the tick mark and shows only its own input:
    /// buttons show LeftButton and RightButton, steering shows Steering, and tilt hides all three.
    /// </summary>
    public void ButtonsOptionClicked()
    {
        PlayerPrefs.SetInt("Controls", 1);
        buttonschecked.SetActive(true);
        steeringchecked.SetActive(false);
        tiltchecked.SetActive(false);
        LeftButton.SetActive(true);
        RightButton.SetActive(true);
        Steering.SetActive(false);
    }
    public void SteeringOptionClicked()
    {
        PlayerPrefs.SetInt("Controls", 2);
        buttonschecked.SetActive(false);
        steeringchecked.SetActive(true);
        tiltchecked.SetActive(false);
        LeftButton.SetActive(false);
        RightButton.SetActive(false);
        Steering.SetActive(true);
    }
    public void TiltOptionClicked()
    {
        PlayerPrefs.SetInt("Controls", 3);
        buttonschecked.SetActive(false);
        steeringchecked.SetActive(false);
        tiltchecked.SetActive(true);
        Steering.SetActive(false);
        LeftButton.SetActive(false);
        RightButton.SetActive(false);
    }


}
