/*
 * Handles the in-game camera and headlight buttons for two tractor setups, a single tractor and an
 * attached one. Each button acts on whichever tractor is active in the hierarchy, and the single
 * tractor is checked first. The rotate button turns that tractor's rig about its Y axis. The view
 * button swaps between camera1 and that tractor's dashboard camera. The headlight button swaps
 * light1 and light2 and changes the button sprite to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraButtonScript : MonoBehaviour {
    public GameObject comSingle;
    public GameObject comAttached;
    public GameObject singleTractor;
    public GameObject attachedTractor;
    public GameObject camera1, singleDashBoardCamera, attachedDashBoardCamera;
    public GameObject light1, light2;
    public Sprite lightonimg, lightoffimg;
    public Image lightimg;
    int currentBus;
    // Use this for initialization
    void Start () {
        currentBus = PlayerPrefs.GetInt("SelectedBus", 1);
	}

    public void CameraButtonClicked()
    {
        if (singleTractor.activeInHierarchy)
        {
            // Adds 90 degrees to the rig's yaw and keeps pitch and roll, so four presses return it
            // to its starting heading: 0, 90, 180, 270, 360.
            comSingle.transform.eulerAngles = new Vector3(comSingle.transform.eulerAngles.x, comSingle.transform.eulerAngles.y + 90, comSingle.transform.eulerAngles.z);

        }
        else if (attachedTractor.activeInHierarchy)
        {
            comAttached.transform.eulerAngles = new Vector3(comAttached.transform.eulerAngles.x, comAttached.transform.eulerAngles.y + 90, comAttached.transform.eulerAngles.z);
        }
    }
    public void TopViewCameraButtonClicked()
    {
        // If neither camera1 nor any dashboard camera is active, a press does nothing.
        if (camera1.activeInHierarchy)
        {
            camera1.SetActive(false);
            ShowDashBoardCamera();
        }
        else if (getCameraActive())
        {
            HideDashBoardCamera();
            camera1.SetActive(true);
        }
    }

    public void HeadLightButtonClicked()
    {
        // The sprite follows the swap: turning light1 off shows lightoffimg, and turning it back
        // on shows lightonimg. If neither light is active, nothing changes.
        if (light1.activeInHierarchy)
        {
            light1.SetActive(false);
            light2.SetActive(true);
            lightimg.sprite = lightoffimg;
        }
        else if (light2.activeInHierarchy)
        {
            light2.SetActive(false);
            light1.SetActive(true);
            lightimg.sprite = lightonimg;
        }
    }

    void ShowDashBoardCamera()
    {
        if (singleTractor.activeInHierarchy)
        {
            singleDashBoardCamera.SetActive(true);
        }
        else if (attachedTractor.activeInHierarchy)
        {
            attachedDashBoardCamera.SetActive(true);
        }
    }

    void HideDashBoardCamera()
    {
        if (singleTractor.activeInHierarchy)
        {
            singleDashBoardCamera.SetActive(false);
        }
        else if (attachedTractor.activeInHierarchy)
        {
            attachedDashBoardCamera.SetActive(false);
        }
    }

    bool getCameraActive()
    {
        // Looks at both dashboard cameras, not only the one belonging to the active tractor.
        if(singleDashBoardCamera.activeInHierarchy || attachedDashBoardCamera.activeInHierarchy)
        {
            return true;
        }
        return false;
    }

    // Update is called once per frame
    void Update () {
		
	}
}
