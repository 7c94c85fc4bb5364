using UnityEngine;

public class RotateWheel : MonoBehaviour {
    public WheelCollider wheel;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // rpm / 60 * 360 gives degrees per second; 30 rpm turns 180 degrees per second. rpm is a
        // float, so there is no integer division.
        transform.Rotate(new Vector3(wheel.rpm / 60 * 360 * Time.deltaTime, 0, 0));
    }
}
