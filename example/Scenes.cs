// The scenes, built from the game's scripts in the state their scene files would give (Unity loads
// those; they are not in the repository), in build order: Logo, MainMenu, LevelSelection,
// Environment Selection, BusSelection, Level1 to Level10.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects through Obj and Add, which register them with EngineHost. Fields
/// that differ only by a number are filled by name through Set. Objects created inactive are not
/// woken until something activates them.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // The order of these calls fixes the scene indices, from Logo at 0 to Level10 at 14.
        EngineHost.AddScene("Logo", Logo);
        EngineHost.AddScene("MainMenu", MainMenu);
        EngineHost.AddScene("LevelSelection", LevelSelection);
        EngineHost.AddScene("Environment Selection", () => Obj("EnvironmentSelection").AddComponent<EnvironmentHandler>());
        EngineHost.AddScene("BusSelection", BusSelection);
        // All ten levels share one builder, so every level has the same layout.
        for (int i = 1; i <= 10; i++) EngineHost.AddScene("Level" + i, Level);
    }

    static void Logo()
    {
        LogoScreenScrip logo = Obj("LogoScreen").AddComponent<LogoScreenScrip>();
        // Name and Age are active themselves but sit under the inactive dialog, so they are not
        // active in the hierarchy until the dialog is shown.
        logo.ProfileDialog = Obj("ProfileDialog", active: false);
        logo.Name = Add<InputField>("Name", logo.ProfileDialog);
        logo.Age = Add<InputField>("Age", logo.ProfileDialog);
        logo.CountineButton = Obj("ContinueButton");
        logo.TapToCountine = Obj("TapToContinue");
        InputFieldTestScript test = Obj("InputFieldTest").AddComponent<InputFieldTestScript>();
        test.inputfromuser = Add<InputField>("UserInput");
        test.Ok = Obj("Ok");
        // Add returns the new component, so the label text is set on the Text that OkLabel
        // carries.
        Add<Text>("OkLabel", test.Ok).text = "OK";
    }

    static void MainMenu()
    {
        MainMenuScriptNew menu = Obj("MainMenu").AddComponent<MainMenuScriptNew>();
        menu.MainMenuButtons = Obj("MainMenuButtons");
        menu.RateUsDialog = Obj("RateUsDialog", active: false);
        menu.ExitDialog = Obj("ExitDialog", active: false);
        MainMenuAnimationScript slides = Obj("Slideshow").AddComponent<MainMenuAnimationScript>();
        // The four slides are children of the slideshow object, so they hide with it.
        slides.img1 = Obj("img1", slides.gameObject);
        slides.img2 = Obj("img2", slides.gameObject);
        slides.img3 = Obj("img3", slides.gameObject);
        slides.img4 = Obj("img4", slides.gameObject);
        Obj("Ads").AddComponent<GoogleMobileAdsDemoScript>();
    }

    static void LevelSelection()
    {
        LevelSelectionScript levels = Obj("LevelSelection").AddComponent<LevelSelectionScript>();
        // Index 0 holds Lock1, and so on up to index 9 holding Lock10.
        levels.locks = Enumerable.Range(1, 10).Select(i => Obj("Lock" + i)).ToArray();
        Obj("LevelSelectionScroll").AddComponent<LevelSelectionScriptScroll>();
        Add<AudioSource>("buttonclick");
        // The loading image starts disabled, which State prints as "(off)".
        Add<Image>("Loading").enabled = false;
    }

    static void BusSelection()
    {
        GameObject turntable = Obj("Turntable");
        turntable.AddComponent<RotateScript>().speed = 30;
        // The four vehicles are children of the turntable, so they turn with it under
        // RotateScript.
        turntable.AddComponent<ObjectSelection>().Objects = Enumerable.Range(1, 4).Select(i => Obj("Vehicle" + i, turntable)).ToArray();
        Obj("BusSelection").AddComponent<BusSelectionScriptNew>();
        Obj("Purchaser").AddComponent<CompleteProject.Purchaser>();
    }

    static void Level()
    {
        // Only the main camera starts active; the parking and dashboard cameras start inactive.
        GameObject mainCamera = Obj("MainCamera"), parkingCamera = Obj("ParkingCamera", active: false), dashCamera = Obj("DashBoardCamera", active: false);

        GameplayScript game = Obj("Gameplay").AddComponent<GameplayScript>();
        GameObject left = Obj("LeftButton"), right = Obj("RightButton"), steering = Obj("Steering");
        // The pause menu is given these same three objects below, so both scripts show and hide
        // the same buttons.
        game.GameButtons = new[] { left, right, steering };
        game.TimeText = Add<Text>("TimeText");
        game.LevelTime = 120;
        game.GameCompleteDialog = Obj("GameCompleteDialog", active: false);
        game.GameCompleteDialog.AddComponent<GameCompleteScript>();
        game.GameFailDialog = Obj("GameFailDialog", active: false);
        game.GameFailDialog.AddComponent<GameFailScript>();
        GameOverScript over = game.GameFailDialog.AddComponent<GameOverScript>();
        over.cashText = Add<Text>("FailPrice", game.GameFailDialog);
        // The prices are 100, 200 and so on up to 1000, one per array index from 0 to 9.
        over.levelFailPrice = Enumerable.Range(1, 10).Select(i => 100 * i).ToArray();

        GameObject objective = Obj("ObjectiveDialog");
        // The dialog script refers to its own object.
        objective.AddComponent<ObjectiveDialogScript>().ObjectiveDialog = objective;
        GameObject levelText = Obj("LevelText", objective), objectiveText = Obj("ObjectiveText", objective);
        // Only ObjectiveText gets a Text component; LevelText has none.
        objectiveText.AddComponent<Text>().text = "Load Wheat";

        PauseMenuScript pause = Obj("PauseMenu").AddComponent<PauseMenuScript>();
        pause.PauseDialog = Obj("PauseDialog", active: false);
        pause.buttonschecked = Obj("ButtonsChecked", pause.PauseDialog);
        pause.steeringchecked = Obj("SteeringChecked", pause.PauseDialog);
        pause.tiltchecked = Obj("TiltChecked", pause.PauseDialog);
        pause.LeftButton = left;
        pause.RightButton = right;
        pause.Steering = steering;
        Obj("BackHandler").AddComponent<GamePlaySceneBackHandler>().pauseMenu = pause.gameObject;

        // The tractor: its wheel, and the collider tagged "Truck" that the fuel stop looks for.
        GameObject tractor = Obj("Tractor", tag: "Player");
        // Touch passes the other object's first Collider, so the tractor needs its own Collider to
        // be seen by a trigger.
        tractor.AddComponent<Rigidbody>();
        tractor.AddComponent<Collider>();
        WheelCollider wheelCollider = Add<WheelCollider>("WheelCollider", tractor);
        wheelCollider.rpm = 10;
        Obj("Wheel", tractor).AddComponent<RotateWheel>().wheel = wheelCollider;
        // Component.tag writes through to the object, so the TruckCollider object itself carries
        // the tag "Truck".
        Add<Collider>("TruckCollider", Obj("Body", tractor)).tag = "Truck";

        CameraButtonScript cameras = Obj("CameraButtons").AddComponent<CameraButtonScript>();
        cameras.comSingle = Obj("CameraPivot");
        cameras.comAttached = Obj("AttachedCameraPivot");
        cameras.singleTractor = tractor;
        // The attached tractor starts inactive, so the single tractor is the one shown.
        cameras.attachedTractor = Obj("AttachedTractor", active: false);
        cameras.camera1 = mainCamera;
        cameras.singleDashBoardCamera = dashCamera;
        cameras.attachedDashBoardCamera = Obj("AttachedDashBoardCamera", active: false);
        cameras.light1 = Obj("Light1");
        cameras.light2 = Obj("Light2", active: false);
        // The two sprites have different names so that a switch between them can be told apart.
        cameras.lightonimg = new Sprite { name = "LightOn" };
        cameras.lightoffimg = new Sprite { name = "LightOff" };
        cameras.lightimg = Add<Image>("LightIcon");
        cameras.lightimg.sprite = cameras.lightonimg;

        // The final zone starts inactive. Its scripts get Awake only on the first frame after it
        // becomes active, because each Frame runs Awaken again.
        GameObject finalZone = Zone("FinalZone", false);
        FinalPositionScript final = finalZone.AddComponent<FinalPositionScript>();
        final.parkingImage = Gauge("FinalGauge", null, false);
        final.MainCamera = mainCamera;
        final.ParkingCamera = parkingCamera;
        final.Buses = new[] { tractor };
        // Transform.Find searches only direct children, and Zone creates Characters as one.
        final.Characters = finalZone.transform.Find("Characters").gameObject;

        // The loading zone: truck 1 is the tractor, trucks 2 to 4 are the other vehicles, each
        // with its trailer and the trailer's wheat, still empty.
        GameObject loadingZone = Zone("LoadingZone", true);
        loadingZone.transform.position = new Vector3(50, 0, 20);
        loadingZone.transform.eulerAngles = new Vector3(0, 90, 0);
        ParkingPositionScript loading = loadingZone.AddComponent<ParkingPositionScript>();
        for (int i = 1; i <= 4; i++)
        {
            // Truck 1 is the tractor, which already has a Rigidbody; only trucks 2 to 4 get one on
            // the next line.
            GameObject truck = i == 1 ? tractor : Obj("Truck" + i, active: false);
            if (i > 1) truck.AddComponent<Rigidbody>();
            GameObject trailer = Obj("Trailer" + i, truck), wheat = Obj("Wheat", trailer);
            // The script starts disabled and the wheat starts at height 0. Once enabled, it grows
            // 0.2 per second, so it is full after 5 seconds (250 frames).
            wheat.AddComponent<WheatFillScript>().enabled = false;
            wheat.transform.localScale = new Vector3(1, 0, 1);
            // The field names come from i. With i = 1 they are truck, backtrailor1freezepos,
            // wheatfill1, trailer1Position and truck1WheelColliders; with i = 3 they are truck3,
            // and so on. A name with no matching public field makes Set throw.
            Set(loading, i == 1 ? "truck" : "truck" + i, truck);
            Set(loading, "backtrailor" + i + "freezepos", trailer.AddComponent<Rigidbody>());
            Set(loading, "wheatfill" + i, wheat);
            Set(loading, "trailer" + i + "Position", Obj("TrailerPosition" + i, loadingZone));
            // Only the tractor has a WheelCollider; trucks 2 to 4 get empty arrays.
            Set(loading, "truck" + i + "WheelColliders", i == 1 ? new[] { wheelCollider } : new WheelCollider[0]);
        }
        loading.tractorWheelCollidersGeneralArray = new WheelCollider[0];
        loading.parkingImage = Gauge("LoadingGauge", null, false);
        loading.MainCamera = mainCamera;
        loading.ParkingCamera = parkingCamera;
        loading.finalparkingpostion = finalZone;
        // Both fields refer to the same final zone.
        loading.FinalPosition = finalZone;
        loading.MilkButton = Obj("LoadButton", active: false);
        loading.SteamSpray = Obj("SteamSpray", active: false);
        loading.objectivedialouge = objective;
        loading.leveltext = levelText;
        loading.objectivetext = objectiveText;
        loading.milkfillbg = Obj("WheatBar", active: false);
        // The fill image is active itself but hidden until its inactive WheatBar parent is shown.
        loading.milkfill = Gauge("WheatBarFill", loading.milkfillbg, true);
        Obj("PassengerEnd").AddComponent<PassengerEndPosition>();
        Obj("FinalPassengerEnd").AddComponent<PassengerEndPositionFinalPosition>();

        ReachedParkingScript fuel = Obj("FuelStop").AddComponent<ReachedParkingScript>();
        Obj("parking path", fuel.gameObject);
        fuel.MainCamera = mainCamera;
        fuel.DashBoardCamera2 = dashCamera;
        fuel.ParkingCamera = parkingCamera;
        fuel.barbg = Obj("FuelBar", active: false);
        // Each fill gauge starts at 0 under its hidden bar.
        fuel.barfill = Gauge("FuelBarFill", fuel.barbg, true);
        fuel.fillBg = Obj("GasBar", active: false);
        fuel.gasFill = Gauge("GasBarFill", fuel.fillBg, true);

        Obj("Obstacle").AddComponent<ColliderHandler>();
        Add<AudioSource>("LevelFailSound");
        Add<AudioSource>("LevelCompleteSound");
        Add<AudioSource>("buttonclick");
        Add<Image>("doorOpen").enabled = false;
        // Each scene builds its own Ads object, because a load destroys every object, including
        // the main menu's.
        Obj("Ads").AddComponent<GoogleMobileAdsDemoScript>();
        Obj("ScreenShot").AddComponent<ScreenShotScript>();
    }

    // A trigger zone: child 0 its marker, and "Characters" with three passengers.
    static GameObject Zone(string name, bool active)
    {
        // The marker is added first, so it is child 0; Characters is child 1.
        GameObject zone = Obj(name, active: active);
        Obj(name + "Marker", zone);
        GameObject characters = Obj("Characters", zone);
        for (int i = 1; i <= 3; i++)
        {
            // Each passenger gets a name such as LoadingZonePassenger2 and the tag "passengers".
            // It has a Collider, so it can be touched against a trigger, and a disabled
            // splineMove.
            GameObject passenger = Obj(name + "Passenger" + i, characters, tag: "passengers");
            passenger.AddComponent<Collider>();
            passenger.AddComponent<SWS.splineMove>().enabled = false;
            passenger.AddComponent<Animator>();
        }
        return zone;
    }

    static Image Gauge(string name, GameObject parent, bool active)
    {
        Image gauge = Add<Image>(name, parent, active);
        // The Image stub starts at 1, so each gauge is set to empty here.
        gauge.fillAmount = 0;
        return gauge;
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        // Creating a GameObject also adds it to EngineHost.Objects, and every object starts with
        // the tag "Untagged" unless told otherwise.
        GameObject g = new GameObject(name) { tag = tag };
        g.transform.parent = parent?.transform;
        // Only activeSelf is set here; a child of an inactive parent is still inactive in the
        // hierarchy.
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Each call makes a new object of its own that holds the single component.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() => Obj(name, parent, active).AddComponent<T>();

    /// <summary>
    /// The field is found by reflection among public fields only. An unknown name gives null, and
    /// the call then throws.
    /// </summary>
    static void Set(object target, string field, object value) => target.GetType().GetField(field).SetValue(target, value);
}
