using UnityEngine;

public class WheatFillScript : MonoBehaviour {

    // ParkingPositionScript.milkButtonClicked enables this on each trailer's wheat. It raises the
    // wheat until the trailer is full, at the 0.2 per second of the fill bar beside it.
	void Update () {
        float height = transform.localScale.y + 0.2f * Time.deltaTime;
        if (height > 1)
        {
            height = 1;
        }
        transform.localScale = new Vector3(transform.localScale.x, height, transform.localScale.z);
	}
}
