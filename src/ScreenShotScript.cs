/*
 * Each F key press raises a counter stored in PlayerPrefs as ImageName, so numbering continues
 * across sessions, and saves the screen as Image<n>.png enlarged resolutionX times.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenShotScript : MonoBehaviour
{
    int imageName;
    public int resolutionX = 2;
    
    // Use this for initialization
    void Start()
    {
        imageName=PlayerPrefs.GetInt("ImageName");
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.F))
        {
            imageName += 1;
            PlayerPrefs.SetInt("ImageName",imageName);
            print("meknvlkefnvldknv");
            Application.CaptureScreenshot("Image" + imageName+".png", resolutionX);
        }
    }
    void OnMouseDown()
    {

    }

   
}
