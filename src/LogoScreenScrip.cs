/*
 * Runs the logo screen. The first Continue press ever opens a profile dialog and sets a saved
 * flag, and every later press goes straight to the main menu. OK stores the entered name and age,
 * using defaults for empty fields, and then loads the main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class LogoScreenScrip : MonoBehaviour {
    public GameObject ProfileDialog;
    public GameObject CountineButton;
    public GameObject TapToCountine;

    public InputField Name;
    public InputField Age;

    // Use this for initialization
    void Start () {
		
	}

    // Update is called once per frame
    void Update()
    {
    }

    public void CountinueButtonClicked()
    {
        // A missing FirstTimeLogoScreen key reads as 0, which marks the first run.
        int logoScreenSeen = PlayerPrefs.GetInt("FirstTimeLogoScreen");
        if (logoScreenSeen==0)
        {
            ProfileDialog.SetActive(true);
            CountineButton.SetActive(false);
            TapToCountine.SetActive(false);
            PlayerPrefs.SetInt("FirstTimeLogoScreen", 1);
        }
        else
        {
            Application.LoadLevel("MainMenu");
        }
        
    }

    public void OkButtonClicked()
    {
        string username = Name.text;
        string age = Age.text;

        if (username == string.Empty)
        {
            PlayerPrefs.SetString("UserName","Player");
        }
        else
        {

            PlayerPrefs.SetString("UserName", username);
        }
        if (age == string.Empty)
        {
            // The age is stored as raw text with no checks; an empty field stores "00".
            PlayerPrefs.SetString("UserAge", "00");
        }
        else
        {
            PlayerPrefs.SetString("UserAge", age);
        }
            
        
        Application.LoadLevel("MainMenu");
    }
}
