/*
 * A parking zone that finishes a level. While the player stays inside its trigger, an image fills
 * over about a second. Then every bus snaps to this spot, the view moves to the parking camera,
 * and 1.5 seconds later three characters start walking their splines. Separately, Update finishes
 * the level once the static PassengerCount reaches 3, and a guard flag makes that happen only
 * once.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinalPositionScript : MonoBehaviour
{
    bool isInParkingPosition, isReadyTostartParking;
    public Image parkingImage;
    public GameObject MainCamera, ParkingCamera;
    public GameObject[] Buses;
    public static int PassengerCount;
    bool isPassengerIsInTheBus;
    public GameObject Characters;
    // Use this for initialization
    void Start()
    {
        PassengerCount = 0;
        isPassengerIsInTheBus = false;
        isInParkingPosition = false;
        isReadyTostartParking = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (isInParkingPosition)
        {
            // fillAmount grows by Time.deltaTime, so at normal time scale it reaches 1 after about
            // one second. isReadyTostartParking makes ActivateParking run only once, even if the
            // player stays in the zone.
            if (parkingImage.fillAmount < 1 && !isReadyTostartParking)
            {
                parkingImage.fillAmount += Time.deltaTime;
            }
            else if (!isReadyTostartParking)
            {
                ActivateParking();
            }

        }

        // Requires PassengerCount to equal exactly 3. isPassengerIsInTheBus stops ShowGameComplete
        // from being called again on every later frame.
        if (PassengerCount == 3 && !isPassengerIsInTheBus)
        {
            CompleteLevel();
        }
    }

    void CompleteLevel()
    {
        isPassengerIsInTheBus = true;
        FindObjectOfType<GameplayScript>().ShowGameComplete();
    }

    void ActivateParking()
    {

        parkingImage.fillAmount = 0;
        isReadyTostartParking = true;
        foreach (GameObject g in Buses)
        {
            // Takes this zone's x and z but keeps each bus's own height, then matches the zone's
            // rotation. Making the body kinematic turns physics off so the bus stays where it was
            // placed.
            g.transform.position = new Vector3(transform.position.x, g.transform.position.y, transform.position.z);
            g.transform.rotation = transform.rotation;
            g.GetComponent<Rigidbody>().isKinematic = true;
        }
        MainCamera.SetActive(false);
        ParkingCamera.SetActive(true);
        transform.GetChild(0).gameObject.SetActive(false);
        Invoke("DoorOpenButtonClicked", 1.5f);

    }

    public void DoorOpenButtonClicked()
    {
        // Expects a child named Characters with at least three children, and each of those must
        // carry splineMove and Animator components.
        GameObject g = transform.Find("Characters").gameObject;

        g.transform.GetChild(0).GetComponent<SWS.splineMove>().enabled = true;
        g.transform.GetChild(1).GetComponent<SWS.splineMove>().enabled = true;
        g.transform.GetChild(2).GetComponent<SWS.splineMove>().enabled = true;
        g.transform.GetChild(0).GetComponent<Animator>().SetBool("walk",true);
        g.transform.GetChild(1).GetComponent<Animator>().SetBool("walk",true);
        g.transform.GetChild(2).GetComponent<Animator>().SetBool("walk",true);
    }



    void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals("Player"))
        {
            isInParkingPosition = true;
            parkingImage.gameObject.SetActive(true);
        }

    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag.Equals("Player"))
        {
            isInParkingPosition = false;
            // Leaving the zone resets the fill, so the next entry starts from empty. Once parking
            // has run, isReadyTostartParking stays true, so parking does not happen again.
            parkingImage.fillAmount = 0f;
            parkingImage.gameObject.SetActive(false);
        }
    }
}
