/*
 * The level-fail screen. On Start it shows a cash figure for the current level and adds to two
 * saved totals: fuel used and distance covered. Home and Restart play the buttonclick sound,
 * restore the time scale from the slowed value that ShowGameOver sets, and then load a scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverScript : MonoBehaviour
{
    public Text cashText;
    public int[] levelFailPrice;
    int FuelAdded;

    // Use this for initialization
    void Start()
    {
        // levelFailPrice must hold at least ten entries. This loop zeroes the first ten, so
        // GetLevelFailPrice later shows 0 for Level1 through Level10.
        for (int i = 0; i < 10; i++)
        {
            levelFailPrice[i] = 0;
        }
       
        // AddFuelUsed must run before AddDistanceCovered, which reads the fuel this fail added.
        GetLevelFailPrice();
        AddFuelUsed();
        AddDistanceCovered();
    }
    void AddDistanceCovered()
    {
        // Distance added is twenty times the fuel this fail added, e.g. 7 adds 140.
        int DistanceUsed = FuelAdded * 20;
        // A missing key reads as 0, so the first fail starts this total from zero.
        int DistanceCoverd = PlayerPrefs.GetInt("DistanceCoverd");
        DistanceCoverd = DistanceCoverd + DistanceUsed;
        PlayerPrefs.SetInt("DistanceCoverd", DistanceCoverd);

    }
    void AddFuelUsed()
    {
        // The integer form of Random.Range excludes its upper bound, so FuelAdded is between 1 and
        // 19. It is kept in a field so AddDistanceCovered can use it.
        FuelAdded = Random.Range(1, 20);
        int FuelCount = PlayerPrefs.GetInt("FuelUsed");
        FuelCount = FuelCount + FuelAdded;
        PlayerPrefs.SetInt("FuelUsed", FuelCount);
    }


    // Update is called once per frame
    void Update()
    {

    }

    public void Home()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        Time.timeScale = 1f;
        Application.LoadLevel("MainMenu");
    }

    public void Restart()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        Time.timeScale = 1f;
        // Reloads the current scene by its index.
        Application.LoadLevel(Application.loadedLevel);
    }

    void GetLevelFailPrice()
    {

        // Maps scene names Level1 to Level10 onto indexes 0 to 9. Any other scene name leaves
        // cashText unchanged.
        if (Application.loadedLevelName == "Level1")
        {
            cashText.text = "" + levelFailPrice[0];
        }
        else if (Application.loadedLevelName == "Level2")
        {
            cashText.text = "" + levelFailPrice[1];
        }
        else if (Application.loadedLevelName == "Level3")
        {
            cashText.text = "" + levelFailPrice[2];
        }
        else if (Application.loadedLevelName == "Level4")
        {
            cashText.text = "" + levelFailPrice[3];
        }
        else if (Application.loadedLevelName == "Level5")
        {
            cashText.text = "" + levelFailPrice[4];
        }
        else if (Application.loadedLevelName == "Level6")
        {
            cashText.text = "" + levelFailPrice[5];
        }
        else if (Application.loadedLevelName == "Level7")
        {
            cashText.text = "" + levelFailPrice[6];
        }
        else if (Application.loadedLevelName == "Level8")
        {
            cashText.text = "" + levelFailPrice[7];
        }
        else if (Application.loadedLevelName == "Level9")
        {
            cashText.text = "" + levelFailPrice[8];
        }
        else if (Application.loadedLevelName == "Level10")
        {
            cashText.text = "" + levelFailPrice[9];
        }

    }
}
