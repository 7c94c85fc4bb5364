/*
 * A level picker. It shows a lock on every level beyond the unlocked count. When a level is
 * picked, it stores that level and loads the bus selection scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionScript : MonoBehaviour {

    public GameObject[] locks;

	// Use this for initialization
	void Start () {
        Time.timeScale = 1f;
        int totalLevelsUnlocked = PlayerPrefs.GetInt("totalLevels", 1);

        // All ten locks are switched on first, then the first totalLevels locks are cleared; for
        // example, 3 unlocks buttons 0 to 2.
        for(int i = 0; i < 10; i++)
        {
            locks[i].SetActive(true);
        }
        for (int i = 0; i < totalLevelsUnlocked; i++)
        {
            locks[i].SetActive(false);
        }

    }

    public void LevelButtonClicked(int level)
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        // The button index is zero-based, so index 0 stores CurrentLevel 1.
        PlayerPrefs.SetInt("CurrentLevel", level + 1);
        GameObject.Find("Loading").GetComponent<Image>().enabled=true;
		Application.LoadLevel("BusSelection");
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void BackButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        Application.LoadLevel("MainMenu");
    }
}
