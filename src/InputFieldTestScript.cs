using UnityEngine;
using UnityEngine.UI;

public class InputFieldTestScript : MonoBehaviour {
    public InputField inputfromuser;
    public GameObject Ok;
	// Use this for initialization
	void Start () {
		
	}
    public void OkButtonClicked()
    {
        // Copies the typed text into the label on the Ok object's first child.
        Ok.transform.GetChild(0).GetComponent<Text>().text = inputfromuser.text;
    }
	// Update is called once per frame
	void Update () {
		
	}
}
