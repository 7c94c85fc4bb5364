/*
 * Cycles through four images on the main menu, showing one at a time and switching every six
 * seconds.
 */
using UnityEngine;

public class MainMenuAnimationScript : MonoBehaviour {
    public GameObject img1,img2,img3, img4;
    int currentImg;
	// Use this for initialization
	void Start () {
        Time.timeScale = 1f;
        currentImg = 1;
        // The first call runs at once, so img1 appears immediately, followed by img2, img3, img4
        // and then img1 again.
        InvokeRepeating("playAnimation", 0f, 6f);
	}

    void playAnimation()
    {
        // Hiding all four first keeps exactly one image visible.
        HideAll();

        if (currentImg == 1)
        {
            img1.SetActive(true);
        }
        else if (currentImg == 2)
        {
            img2.SetActive(true);
        }
        else if (currentImg == 3)
        {
            img3.SetActive(true);
        }
        else if (currentImg == 4)
        {
            img4.SetActive(true);
        }

        currentImg++;
        if (currentImg > 4)
        {
            currentImg = 1;
        }

    }

    void HideAll()
    {
        img1.SetActive(false);
        img2.SetActive(false);
        img3.SetActive(false);
        img4.SetActive(false);
    }

    // Update is called once per frame
    void Update () {
		
	}
}
