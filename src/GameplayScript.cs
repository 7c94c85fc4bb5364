/*
 * Runs a timed level. Awake spawns the Farming_Environment prefab from Resources. Start freezes
 * time, hides the control buttons and sets the countdown from LevelTime. Update counts down only
 * while isGameStarted is true and the pause menu is closed. The level ends through ShowGameOver,
 * either when time runs out or when another script calls it. ShowGameComplete instead unlocks the
 * next level and pays cash. Both set isGameComplete, hide the buttons, open their dialog and show
 * an interstitial ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameplayScript : MonoBehaviour
{

    public GameObject[] GameButtons;
    public static bool isGameStarted, isGameComplete;
    public Text TimeText;
    public float LevelTime;
    float currentTime;
    public GameObject GameCompleteDialog, GameFailDialog;
    // Use this for initialization
    void Awake()
    {
    	Instantiate(Resources.Load("Farming_Environment", typeof(GameObject)));
    }
    void Start()
    {
        // Time stays stopped until something restarts it. isGameStarted and isGameComplete are
        // static, so they are reset here on each scene load.
        Time.timeScale = 0f;
        isGameStarted = false;
        isGameComplete = false;
        HideGameButtons();
        currentTime = LevelTime;
    }

    public void HideGameButtons()
    {
        foreach (GameObject g in GameButtons)
        {
            g.SetActive(false);
        }
    }

    public void ShowGameButtons()
    {
        foreach (GameObject g in GameButtons)
        {
            g.SetActive(true);
        }
        // Controls defaults to 1. Value 1 hides button 2, value 2 hides buttons 0 and 1, and value
        // 3 hides buttons 0 to 2. Any other value leaves every button shown. GameButtons needs at
        // least three entries.
        int controles = PlayerPrefs.GetInt("Controls", 1);
        if (controles == 1)
        {
            GameButtons[2].SetActive(false);
        }
        else if (controles == 2)
        {
            GameButtons[1].SetActive(false);
            GameButtons[0].SetActive(false);
        }
        else if (controles == 3)
        {
            GameButtons[1].SetActive(false);
            GameButtons[0].SetActive(false);
            GameButtons[2].SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (isGameStarted && currentTime > 0 && !PauseMenuScript.isGamePaused)
        {
            currentTime -= Time.deltaTime;
            TimeText.text = ToMinuteSeconds(currentTime);
        }
        else if (isGameStarted && !isGameComplete && currentTime <= 0 && !PauseMenuScript.isGamePaused)
        {
            ShowGameOver();
        }

    }

    public void ShowGameOver()
    {
        GameObject.Find("LevelFailSound").GetComponent<AudioSource>().Play();
        isGameComplete = true;
        HideGameButtons();
        GameFailDialog.SetActive(true);
        // Slows time to one hundredth instead of stopping it; the dialog buttons set it back to 1.
        Time.timeScale = .01f;
        print("GameOver");
        FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
    }

    public void ShowGameComplete()
    {
        GameObject.Find("LevelCompleteSound").GetComponent<AudioSource>().Play();
        int unlockedLevelCount = PlayerPrefs.GetInt("totalLevels", 1);
        int currentLevel = PlayerPrefs.GetInt("CurrentLevel", 1);

        // Unlocks one more level only when the player has just finished the highest unlocked
        // level. For example, totalLevels 3 with CurrentLevel 3 becomes 4, while replaying level 2
        // changes nothing.
        if (currentLevel == unlockedLevelCount)
        {
            unlockedLevelCount++;
            PlayerPrefs.SetInt("totalLevels", unlockedLevelCount);
        }

        isGameComplete = true;
        HideGameButtons();
        GameCompleteDialog.SetActive(true);
        Time.timeScale = 0f;
        FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();

        // The reward is 1000 times the level number. Any other scene name adds no cash.
        if (Application.loadedLevelName == "Level1")
        {
            AddCash(1000);
        }
        else if (Application.loadedLevelName == "Level2")
        {
            AddCash(2000);
        }
        else if (Application.loadedLevelName == "Level3")
        {
            AddCash(3000);
        }
        else if (Application.loadedLevelName == "Level4")
        {
            AddCash(4000);
        }
        else if (Application.loadedLevelName == "Level5")
        {
            AddCash(5000);
        }
        else if (Application.loadedLevelName == "Level6")
        {
            AddCash(6000);
        }
        else if (Application.loadedLevelName == "Level7")
        {
            AddCash(7000);
        }
        else if (Application.loadedLevelName == "Level8")
        {
            AddCash(8000);
        }
        else if (Application.loadedLevelName == "Level9")
        {
            AddCash(9000);
        }
        else if (Application.loadedLevelName == "Level10")
        {
            AddCash(10000);
        }
    }

    void AddCash(int cashWin)
    {
        // A missing UserCash key reads as 0.
        int userCash = PlayerPrefs.GetInt("UserCash");
        userCash = userCash + cashWin;
        PlayerPrefs.SetInt("UserCash", userCash);

    }

    string ToMinuteSeconds(float time)
    {
        // Drops the fraction and pads seconds below ten, so 125.7 gives "2 : 05". A slightly
        // negative last value truncates to 0 and shows "0 : 00".
        int minutes = ((int)time) / 60;
        int seconds = ((int)time) % 60;
        if (seconds < 10)
            return minutes + " : 0" + seconds;
        else
            return minutes + " : " + seconds;
    }
}
