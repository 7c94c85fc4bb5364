/*
 * Keeps one entry of Objects active and steps through them in either direction, wrapping at both
 * ends; selectedObject is the index of that entry, and Objects must not be empty because Start
 * indexes entry 0.
 */
using UnityEngine;

public class ObjectSelection : MonoBehaviour {

    public GameObject[] Objects;

    private int selectedObject;

    // Use this for initialization
    void Start () {
        selectedObject = 0;

        for(int i=0; i < Objects.Length; i++)
        {
            Objects[i].SetActive(false);
        }

        SelectObject();
	}

    void SelectObject()
    {
        Objects[selectedObject].SetActive(true);
    }

    public void SelectNextObject()
    {
        Objects[selectedObject].SetActive(false);
        selectedObject++;
        // Stepping past the last index wraps to 0; with 3 objects, index 2 becomes 3 and then 0.
        if(selectedObject==Objects.Length)
        {
            selectedObject = 0;
        }
        SelectObject();
    }

    public void SelectPreviousObject()
    {
        Objects[selectedObject].SetActive(false);
        selectedObject--;
        if (selectedObject ==-1)
        {
            selectedObject = Objects.Length-1;
        }
        SelectObject();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
