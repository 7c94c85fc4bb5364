/*
 * Buttons for the level-complete dialog. Both restore the normal time scale, which
 * ShowGameComplete had set to 0, before loading a scene.
 */
using UnityEngine;

public class GameCompleteScript : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void NextButtonClicked()
    {
        Time.timeScale = 1f;
        int lvl = PlayerPrefs.GetInt("CurrentLevel", 1);
        lvl++;
        PlayerPrefs.SetInt("CurrentLevel", lvl);

        // For example, CurrentLevel 4 becomes 5 and loads Level5. After Level10, the stored value
        // becomes 11 and the main menu loads.
        if (lvl <= 10)
        {
            Application.LoadLevel("Level" + lvl);
        }
        else
        {
            Application.LoadLevel("MainMenu");
        }

    }

    public void HomeButtonClicked()
    {
        Time.timeScale = 1f;
        Application.LoadLevel("MainMenu");
    }
}
