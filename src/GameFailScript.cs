using UnityEngine;

public class GameFailScript : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Restores time scale before reloading the current scene, since the fail screen slows it to
    /// near zero.
    /// </summary>
    public void RestartButtonClicked()
    {
        Time.timeScale = 1f;
        Application.LoadLevel(Application.loadedLevel);
    }

    public void HomeButtonClicked()
    {
        Time.timeScale = 1f;
        Application.LoadLevel("MainMenu");
    }
}
