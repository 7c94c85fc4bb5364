using UnityEngine;

public class GamePlaySceneBackHandler : MonoBehaviour {
    public GameObject pauseMenu;
    public string SelectionSceneName = "LevelSelection";
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        // In Unity, Escape is also the Android back button. It opens the pause menu here instead
        // of leaving the scene.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            print("pause show ho ja");
            pauseMenu.GetComponent<PauseMenuScript>().PauseButtonClicked ();
        }
	}

}
