/*
 * Keeps the game buttons hidden from Start until the OK button, which shows them, sets
 * GameplayScript.isGameStarted, hides the dialog and restores Time.timeScale to 1.
 */
using UnityEngine;

public class ObjectiveDialogScript : MonoBehaviour {

    public GameObject ObjectiveDialog;

	void Start () {
        FindObjectOfType<GameplayScript>().HideGameButtons();
	}



    // Update is called once per frame
    void Update () {
		
	}
    public void ShowObjectiveDialog()
    {
        ObjectiveDialog.SetActive(true);
    }
    public void HideObjectiveDialog()
    {
        ObjectiveDialog.SetActive(false);
    }
    public void OkButtonClicked()
    {
        FindObjectOfType<GameplayScript>().ShowGameButtons();
        GameplayScript.isGameStarted = true;
        HideObjectiveDialog();
        Time.timeScale = 1;
    }
}
