using UnityEngine;

public class EnvironmentHandler : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void BackButtonClicked()
    {
        Application.LoadLevel("MainMenu");
    }

    /// <summary>
    /// The chosen index is kept in a static field, so it survives the scene load that follows.
    /// </summary>
    public void EnvironmentButtonClicked(int index)
    {
        GameConstants.enviormentNo = index;
        Application.LoadLevel("BusSelection");
    }
}
