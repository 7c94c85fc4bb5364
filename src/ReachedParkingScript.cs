/*
 * Handles a stop at a parking spot. While a Truck-tagged collider stays inside, barfill grows
 * until the vehicle is snapped to this spot and frozen under ParkingCamera. fillGasNow then starts
 * gasFill, and when that is nearly full the vehicle is released, the main camera returns and the
 * spot is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReachedParkingScript : MonoBehaviour {

    /// <summary>
    /// Static, like ParkingArea, so both hold the vehicle and spot from the latest trigger entry,
    /// shared by all instances.
    /// </summary>
    public static GameObject Bus;
    public GameObject MainCamera;
    public GameObject DashBoardCamera2;
    public GameObject ParkingCamera;
    int currentBus;
    bool isInDestination;
    bool isGasFilling;
    bool isStopBus;
    public Image barfill;
    public GameObject barbg;
    public Image gasFill;
    public GameObject fillBg;
    static GameObject ParkingArea;
    void Start()
    {
        isStopBus = false;
        isInDestination = false;
        currentBus = PlayerPrefs.GetInt("SelectedBus", 1);

    }

    // Update is called once per frame
    void Update()
    {
        if (isInDestination && !isStopBus)
        {
            barfill.fillAmount += 0.4f * Time.deltaTime;
        }
        // At 0.4 per second the bar reaches the 0.97 threshold in about 2.4 seconds; isStopBus
        // then halts the fill and prevents a second stop.
        if (!isStopBus && barfill.fillAmount >= 0.97f && isInDestination && ParkingArea!=null)
        {
            StopBusAtParking();
            isStopBus = true;
            barbg.SetActive(false);
        }
        if(isGasFilling)
        {
            gasFill.fillAmount += 0.4f * Time.deltaTime;
        }
        if(gasFill.fillAmount>=0.97f && isGasFilling)
        {
            fillBg.SetActive(false);
            EnableCameraAgain();
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals("Truck"))
        {
            // The collider's grandparent is taken as the vehicle root, so the Truck tag must sit
            // two levels below it.
            Bus = other.transform.parent.parent.gameObject;
            barbg.SetActive(true);
            ParkingArea = this.transform.gameObject;
            isInDestination = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag.Equals("Truck"))
        {
            barbg.SetActive(false);
            // Leaving resets the bar, so the stay must start again from zero.
            barfill.fillAmount = 0;
            isInDestination = false;
        }
    }
    void StopBusAtParking()
    {
        if(ParkingArea!=null)
        {
            ActivateParkingCamera();
        }
        // Only X and Z are moved to this spot; the vehicle keeps its own height.
        Bus.transform.position = new Vector3(transform.position.x, Bus.transform.position.y, transform.position.z);
        Destroy(transform.Find("parking path").gameObject);
        Bus.GetComponent<Rigidbody>().isKinematic = true;
    }
    void ActivateParkingCamera()
    {
        MainCamera.SetActive(false);
        DashBoardCamera2.SetActive(false);
        ParkingCamera.SetActive(true);
        ParkingArea.transform.tag = "Untagged";
        GameObject.Find("doorOpen").GetComponent<Image>().enabled = true;
    }
    public void fillGasNow()
    {
        GameObject.Find("doorOpen").GetComponent<Image>().enabled = false;
        fillBg.SetActive(true);
        isGasFilling = true;

    }
    public void  EnableCameraAgain()
    {
        Bus.GetComponent<Rigidbody>().isKinematic = false;
        ParkingCamera.SetActive(false);
        MainCamera.SetActive(true);
        barfill.fillAmount = 0;
        isStopBus = false;
        barfill.transform.localScale = new Vector3(1,1,1);
        isInDestination = false;
        Destroy(ParkingArea);
    }

}
