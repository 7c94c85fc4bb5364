using System.Runtime.ExceptionServices;
using UnityEngine;

public class PassengerEndPosition : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Each passenger is deactivated on arrival so it counts once; three arrivals release the
    /// trucks in ParkingPositionScript.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals("passengers"))
        {
            ParkingPositionScript.PassengerCount += 1;
            other.gameObject.SetActive(false);

        }
    }
}
