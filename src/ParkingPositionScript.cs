/*
 * Runs a staged parking sequence: holding a Player-tagged collider inside this trigger fills
 * parkingImage, then all four trucks and their trailers are snapped into place, frozen and viewed
 * through ParkingCamera. The milk button starts the spray and wheat fill, and ten seconds later
 * milkCamera releases the vehicles, sets the next objective and briefly changes the selected
 * truck's suspension target. Separately, once the static PassengerCount reaches 3, the trucks are
 * released, FinalPosition is activated and this object destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParkingPositionScript : MonoBehaviour {
    /// <summary>
    /// True while a Player-tagged collider is inside this trigger; only OnTriggerEnter and
    /// OnTriggerExit set or clear it.
    /// </summary>
    bool isInParkingPosition;
    /// <summary>
    /// Set to true in ActivateParking, so the snap-and-freeze step runs once and the timer stops
    /// refilling.
    /// </summary>
    bool isReadyTostartParking;
    public Image parkingImage;
    public GameObject MainCamera;
    public GameObject ParkingCamera;
    public GameObject truck;
    public GameObject truck2;
    public GameObject truck3;
    public GameObject truck4;
    public GameObject finalparkingpostion;
    public GameObject MilkButton;
    public GameObject SteamSpray;
    public GameObject objectivedialouge;
    public GameObject leveltext;
    public GameObject objectivetext;
    public GameObject milkfillbg;
    public Image milkfill;
    /// <summary>
    /// Static so PassengerEndPosition can add to it; Start resets it to 0, and Update acts when it
    /// equals exactly 3.
    /// </summary>
    public static int PassengerCount;
    /// <summary>
    /// Trailer bodies, one per truck; ActivateParking makes them kinematic, and milkCamera releases
    /// them and clears their constraints.
    /// </summary>
    public Rigidbody backtrailor1freezepos;
    public Rigidbody backtrailor2freezepos;
    public Rigidbody backtrailor3freezepos;
    public Rigidbody backtrailor4freezepos;
    /// <summary>
    /// Guards DriveBusAgain so it runs once, even though PassengerCount stays at 3 on later frames.
    /// </summary>
    bool isPassengerIsInTheBus;
    public GameObject wheatfill1;
    public GameObject wheatfill2;
    public GameObject wheatfill3;
    public GameObject wheatfill4;
    public GameObject backtrailor1parkingpos;
    public GameObject backtrailor2parkingpos;
    public GameObject backtrailor3parkingpos;
    public GameObject backtrailor4parkingpos;
    public GameObject FinalPosition;
    public GameObject trailer1Position;
    public GameObject trailer2Position;
    public GameObject trailer3Position;
    public GameObject trailer4Position;
    /// <summary>
    /// SetWheelColliders fills this from one of the four per-truck arrays below; for a SelectedBus
    /// outside 1 to 4 it keeps its inspector value.
    /// </summary>
    public WheelCollider[] tractorWheelCollidersGeneralArray;
    public WheelCollider[] truck1WheelColliders;
    public WheelCollider[] truck2WheelColliders;
    public WheelCollider[] truck3WheelColliders;
    public WheelCollider[] truck4WheelColliders;
    int currentBus;
    void Start () {
         currentBus = PlayerPrefs.GetInt("SelectedBus", 1);
        PassengerCount = 0;
        isPassengerIsInTheBus = false;
        isInParkingPosition = false;
        isReadyTostartParking = false;
    }
	
	
	void Update () {
		// With a fill speed of 1 per second, a Player that stays inside fills parkingImage from 0
		// to 1 in about one second; once fillAmount reaches 1, the else branch activates parking.
		if(isInParkingPosition && parkingImage.fillAmount<1 && !isReadyTostartParking)
        {
            parkingImage.fillAmount += 1 * Time.deltaTime;
        }
        else if(isInParkingPosition && !isReadyTostartParking)
        {
            ActivateParking();
            
        }
        if(PassengerCount==3)
        {
            if (!isPassengerIsInTheBus)
            {
                DriveBusAgain();
            }
            
        }
        // While the milk bar is shown, its fill grows by 0.2 per second, so it takes 5 seconds
        // from empty to full, inside the 10-second wait before milkCamera hides it.
        if(milkfillbg.activeInHierarchy==true)
        {
            milkfill.fillAmount += 0.2f * Time.deltaTime;
        }
        
    }
    /// <summary>
    /// Releases the trucks to physics, restores the main camera, activates FinalPosition and
    /// destroys this object, which also ends the Update polling.
    /// </summary>
    void DriveBusAgain()
    {
        isPassengerIsInTheBus = true;
        MainCamera.SetActive(true);
        ParkingCamera.SetActive(false);
        truck.GetComponent<Rigidbody>().isKinematic = false;
        truck2.GetComponent<Rigidbody>().isKinematic = false;
        truck3.GetComponent<Rigidbody>().isKinematic = false;
        truck4.GetComponent<Rigidbody>().isKinematic = false;
        FinalPosition.SetActive(true);
        Destroy(this.gameObject);
    }
    /// <summary>
    /// Snaps every truck, not only the selected one, to this object's pose and each trailer to its
    /// trailerNPosition marker, then freezes them all so the later steps start from a fixed layout.
    /// </summary>
    void ActivateParking()
    {
        isReadyTostartParking = true;

        backtrailor1freezepos.isKinematic = true;
        truck.transform.position = this.gameObject.transform.position;
        truck.transform.eulerAngles = this.gameObject.transform.eulerAngles;

        backtrailor1freezepos.transform.eulerAngles = this.gameObject.transform.eulerAngles;
        // The trailer faces opposite to the truck, with pitch and roll copied: a truck yaw of 90
        // gives a trailer yaw of -90.
        backtrailor1freezepos.transform.eulerAngles = new Vector3(truck.transform.eulerAngles.x, truck.transform.eulerAngles.y - 180, truck.transform.eulerAngles.z);
        backtrailor1freezepos.transform.position = trailer1Position.transform.position;

        backtrailor2freezepos.isKinematic = true;
        truck2.transform.position = this.gameObject.transform.position;
        truck2.transform.eulerAngles = this.gameObject.transform.eulerAngles;

        backtrailor2freezepos.transform.eulerAngles = this.gameObject.transform.eulerAngles;
        backtrailor2freezepos.transform.eulerAngles = new Vector3(truck2.transform.eulerAngles.x, truck2.transform.eulerAngles.y - 180, truck2.transform.eulerAngles.z);
        backtrailor2freezepos.transform.position = trailer2Position.transform.position;

        backtrailor3freezepos.isKinematic = true;
        truck3.transform.position = this.gameObject.transform.position;
        truck3.transform.eulerAngles = this.gameObject.transform.eulerAngles;

        backtrailor3freezepos.transform.eulerAngles = this.gameObject.transform.eulerAngles;
        backtrailor3freezepos.transform.eulerAngles = new Vector3(truck3.transform.eulerAngles.x, truck3.transform.eulerAngles.y - 180, truck3.transform.eulerAngles.z);
        backtrailor3freezepos.transform.position = trailer3Position.transform.position;

        backtrailor4freezepos.isKinematic = true;
        truck4.transform.position = this.gameObject.transform.position;
        truck4.transform.eulerAngles = this.gameObject.transform.eulerAngles;

        backtrailor4freezepos.transform.eulerAngles = this.gameObject.transform.eulerAngles;
        backtrailor4freezepos.transform.eulerAngles = new Vector3(truck4.transform.eulerAngles.x, truck4.transform.eulerAngles.y - 180, truck4.transform.eulerAngles.z);
        backtrailor4freezepos.transform.position = trailer4Position.transform.position;
        
        truck.GetComponent<Rigidbody>().isKinematic = true;
        truck2.GetComponent<Rigidbody>().isKinematic = true;
        truck3.GetComponent<Rigidbody>().isKinematic = true;
        truck4.GetComponent<Rigidbody>().isKinematic = true;
        MainCamera.SetActive(false);
        ParkingCamera.SetActive(true);
        MilkButton.SetActive(true);
        transform.GetChild(0).gameObject.SetActive(false);
        parkingImage.fillAmount = 0;
        parkingImage.gameObject.SetActive(false);


    }
    public void milkButtonClicked()
    {
        // Unity's object-to-bool conversion makes this false when MilkButton is unassigned or
        // destroyed.
        if(MilkButton)
        {
            SteamSpray.SetActive(true);
            MilkButton.SetActive(false);
            // Invoke calls milkCamera by name 10 seconds after the click, so renaming that method
            // breaks this call without a compile error.
            Invoke("milkCamera", 10f);   
            milkfillbg.SetActive(true);
            wheatfill1.GetComponent<WheatFillScript>().enabled = true;
            wheatfill2.GetComponent<WheatFillScript>().enabled = true;
            wheatfill3.GetComponent<WheatFillScript>().enabled = true;
            wheatfill4.GetComponent<WheatFillScript>().enabled = true;
        }
    }
    /// <summary>
    /// Runs 10 seconds after milkButtonClicked; it returns to the main camera, sets the objective
    /// text, lets trucks and trailers move again and activates finalparkingpostion.
    /// </summary>
    public void milkCamera()
    {
        MainCamera.SetActive(true);
        ParkingCamera.SetActive(false);
        SteamSpray.SetActive(false);
        objectivedialouge.SetActive(true);
        objectivetext.GetComponent<Text>().text = "Transport Wheat \n to Godown";
        leveltext.SetActive(false);
        truck.GetComponent<Rigidbody>().isKinematic=false;
        backtrailor1freezepos.isKinematic = false;
        truck2.GetComponent<Rigidbody>().isKinematic=false;
        backtrailor2freezepos.isKinematic = false;
        truck3.GetComponent<Rigidbody>().isKinematic = false;
        backtrailor3freezepos.isKinematic = false;
        truck4.GetComponent<Rigidbody>().isKinematic = false;
        backtrailor4freezepos.isKinematic = false;
       
        milkfillbg.SetActive(false);
        finalparkingpostion.SetActive(true);
        backtrailor1freezepos.constraints = RigidbodyConstraints.None;
        backtrailor2freezepos.constraints = RigidbodyConstraints.None;
        backtrailor3freezepos.constraints = RigidbodyConstraints.None;
        backtrailor4freezepos.constraints = RigidbodyConstraints.None;
        // After one more second SetWheelColliders runs, and one second after that
        // SetWheelCollidersToOriginal runs; both are reached by name through Invoke.
        Invoke("SetWheelColliders", 1);
        
    }
    /// <summary>
    /// Sets the suspension target of the selected truck's wheels to 0, keeping spring 160000 and
    /// damper 12000; a new JointSpring is built for each wheel because suspensionSpring is a struct
    /// that must be assigned whole.
    /// </summary>
    void SetWheelColliders() {
        if (currentBus == 1)
        {
            tractorWheelCollidersGeneralArray = truck1WheelColliders;
        }
        else if (currentBus == 2)
        {
            tractorWheelCollidersGeneralArray = truck2WheelColliders;
        }
        else if (currentBus == 3)
        {
            tractorWheelCollidersGeneralArray = truck3WheelColliders;
        }
        else if (currentBus == 4)
        {
            tractorWheelCollidersGeneralArray = truck4WheelColliders;
        }
        foreach (WheelCollider wheelCollider in tractorWheelCollidersGeneralArray)
        {
            JointSpring spring;
            spring = new JointSpring();
            spring.spring = 160000;
            spring.damper = 12000;
            spring.targetPosition = 0f;
            wheelCollider.suspensionSpring = spring;
        }
        

        Invoke("SetWheelCollidersToOriginal", 1);
    }
    /// <summary>
    /// Restores the target to 0.5 with the same spring and damper, so only the rest point differs
    /// between the two calls; for example, truck 3 uses truck3WheelColliders in both steps.
    /// </summary>
    void SetWheelCollidersToOriginal()
    {
        if (currentBus == 1)
        {
            tractorWheelCollidersGeneralArray = truck1WheelColliders;
        }
        else if (currentBus == 2)
        {
            tractorWheelCollidersGeneralArray = truck2WheelColliders;
        }
        else if (currentBus == 3)
        {
            tractorWheelCollidersGeneralArray = truck3WheelColliders;
        }
        else if (currentBus == 4)
        {
            tractorWheelCollidersGeneralArray = truck4WheelColliders;
        }
        foreach (WheelCollider wheelCollider in tractorWheelCollidersGeneralArray)
        {
            JointSpring spring;
            spring = new JointSpring();
            spring.spring = 160000;
            spring.damper = 12000;
            spring.targetPosition = 0.5f;
            wheelCollider.suspensionSpring = spring;
        }
    }
    /// <summary>
    /// Starts spline movement and the walk animation on the first three children of Characters, the
    /// same number Update waits for in PassengerCount; each child needs a splineMove and an
    /// Animator.
    /// </summary>
    public void DoorOpenButtonClicked()
    {
        GameObject characters = transform.Find("Characters").gameObject;
        characters.transform.GetChild(0).GetComponent<SWS.splineMove>().enabled = true;
        characters.transform.GetChild(1).GetComponent<SWS.splineMove>().enabled = true;
        characters.transform.GetChild(2).GetComponent<SWS.splineMove>().enabled = true;
        characters.transform.GetChild(0).GetComponent<Animator>().SetBool("walk",true);
        characters.transform.GetChild(1).GetComponent<Animator>().SetBool("walk", true);
        characters.transform.GetChild(2).GetComponent<Animator>().SetBool("walk", true);
    }
   
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag.Equals("Player"))
        {
            isInParkingPosition = true;
            parkingImage.gameObject.SetActive(true);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        // Leaving resets the fill to 0, so after re-entering the Player must stay inside for the
        // full second again.
        if (other.tag.Equals("Player"))
        {
            isInParkingPosition = false;
            parkingImage.fillAmount = 0;
            parkingImage.gameObject.SetActive(false);
        }
    }
    public void LockFreezePos()
    {
        
    }
}
