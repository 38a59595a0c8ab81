// Builds each scene's objects in code, as its scene file would: only the objects, tags, components
// and wiring that the scripts use, with blank placeholders for art and sound.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>What the host holds of the city scene.</summary>
public class City
{
    /// <summary>
    /// GamePlay fills these in. The host reaches the city's scripts through these fields, each
    /// holding the component Scenes made for it.
    /// </summary>
    public LevelSelectScript player;
    public CarChange vehicles;
    public LevelsReset levels;
    public TimeCounter timer;
    public menuScript menu;
    public CancelLevel panels;
    public cashCount cash;
    public AudioClipController audio;
    public GetInTheCar carTrigger;
    public GetOnBike blueBikeTrigger, redBikeTrigger;
    public BikeRestart bikeRestart;
    public CiviliansDeathScript bystander;
    public TrafficHitControl traffic;
}

/// <summary>
/// Each builder runs Begin, then Make and its helpers, then End. The static root ties them
/// together, since every object made without a parent hangs under it. Building another scene
/// replaces root with a new one.
/// </summary>
public static class Scenes
{
    static GameObject root;

    /// <summary>Builds the scene that SceneManager names as active.</summary>
    public static object Build() => SceneManager.GetActiveScene().name switch
    {
        "MainMenu" => MainMenu(),
        "vehicleSelection" => Garage(),
        "GamePlay" => GamePlay(),
        var name => throw new ArgumentException("no scene " + name),
    };

    /// <summary>Objects are made under an inactive root, so that every script is wired before its
    /// Awake and OnEnable run, as a loaded scene's are.</summary>
    static void Begin(string scene)
    {
        root = new GameObject(scene);
        // The root is switched off before any child exists, so AddComponent under it never wakes a
        // script. activeInHierarchy stays false for the whole tree until End.
        root.SetActive(false);
    }

    static T End<T>(T scene)
    {
        // One SetActive wakes the whole tree depth-first, each object's scripts in the order they
        // were added, so the order follows the tree rather than creation. In GamePlay the police
        // car's policeChase, under LevelController, wakes before the walker's LevelSelectScript,
        // though it is made later. Objects made with active: false stay asleep, and their scripts
        // get Awake only when they are activated later.
        root.SetActive(true);
        return scene;
    }

    /// <summary>
    /// A null parent puts the object under root. Its position stays at zero unless set, and only
    /// the spawn points are given one.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.SetParent((parent ?? root).transform);
        go.SetActive(active);
        return go;
    }

    static Text Label(string name, GameObject parent) => Make(name, parent).AddComponent<Text>();

    static GameObject Button(string name)
    {
        var button = Make(name);
        button.AddComponent<Button>();
        return button;
    }

    /// <summary>
    /// A body is a tagged object with a 1 by 1 by 1 box collider around its position, which Make
    /// leaves at the origin.
    /// </summary>
    static GameObject Body(string name, string tag, GameObject parent = null, bool active = true)
    {
        var body = Make(name, parent, tag, active);
        body.AddComponent<Collider>();
        return body;
    }

    public static ManinMenuScript MainMenu()
    {
        Begin("MainMenu");
        var menu = Make("Menu");
        menu.AddComponent<AudioSource>();
        var script = menu.AddComponent<ManinMenuScript>();
        script.exitMenu = Make("ExitMenu");
        script.loadingScreen = Make("LoadingScreen");
        script.removeads = Make("RemoveAdsButton");
        return End(script);
    }

    public static VehicleSelection Garage()
    {
        Begin("vehicleSelection");
        var garage = Make("Garage");
        garage.AddComponent<AudioSource>();
        var script = garage.AddComponent<VehicleSelection>();
        script.buyButton = Make("BuyButton");
        script.playButton = Button("PlayButton");
        script.playButton.AddComponent<Animator>();
        script.lockImage = Make("Lock");
        script.cashPriceText = Label("Price", garage);
        script.cashText = Label("Cash", garage);
        script.nextButton = Button("NextButton");
        script.previousButton = Button("PreviousButton");
        script.loadingScreen = Make("LoadingScreen");
        // Index i ties a car to its name and its info panel: Cars[1] is "coupe" and carsInfo[1] is
        // "coupeInfo".
        string[] names = { "saloon", "coupe", "muscle", "classic" };
        script.Cars = new GameObject[4];
        script.carsInfo = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // Every car and info panel starts inactive, so their RotateCars scripts do not wake at
            // End. Which car shows is left to the selection script.
            script.Cars[i] = Make(names[i], active: false);
            script.Cars[i].AddComponent<RotateCars>();
            script.carsInfo[i] = Make(names[i] + "Info", active: false);
        }
        script.buyFailMenu = Make("BuyFailMenu");
        script.butSuccesMenu = Make("BuyConfirmMenu");
        return End(script);
    }

    public static City GamePlay()
    {
        Begin("GamePlay");
        var city = new City();

        // Tagged for lookup by tag. In these stubs FindGameObjectWithTag sees only objects active
        // in hierarchy, so such a lookup can find it only after End.
        var audioManager = Make("AudioManager", tag: "AudioManager");
        audioManager.AddComponent<AudioSource>();
        city.audio = audioManager.AddComponent<AudioClipController>();
        city.audio.misionFail = new AudioClip("missionFail");
        city.audio.completeMission = new AudioClip("completeMission");
        city.audio.buttonAudioClip = new AudioClip("button");

        // Canvas holds the UI panels. Several scripts below share the same panel objects; warning,
        // for example, is both the player's warningPanel and CancelLevel's.
        var canvas = Make("Canvas");
        var confirmation = Make("ConfirmationMenu", canvas);
        var warning = Make("WarningPanel", canvas);
        var failDialog = Make("FailDialog", canvas);
        var middleMenu = Make("MiddleMenu", canvas);
        var winNote = Make("WinNote", canvas);
        var middleText = Label("MiddleText", middleMenu);
        var winText = Label("WinText", winNote);
        var rateUs = Make("RateUs", canvas, "rateUs");
        // The rate-us panel starts inactive under an active holder, and that holder is what
        // carries the tag.
        var rateUsPanel = Make("RateUsPanel", rateUs, active: false);
        var cash = Make("Cash", canvas, "CashText");
        cash.AddComponent<Text>();
        city.cash = cash.AddComponent<cashCount>();

        var levelController = Make("LevelController");
        city.levels = levelController.AddComponent<LevelsReset>();

        // The timer starts inactive, so its TimeCounter wakes only when Timer is activated.
        // timerBG points back at Timer itself.
        var timer = Make("Timer", canvas, active: false);
        timer.AddComponent<Text>();
        city.timer = timer.AddComponent<TimeCounter>();
        city.timer.timerBG = timer;
        city.timer.failDialog = failDialog;
        city.timer.gameControl = levelController;

        // The walker carries a collider tagged Player, and its child Bat has a collider of its
        // own.
        var walker = Body("Walker", "Player");
        walker.AddComponent<AudioSource>();
        Body("Bat", "Bat", walker);
        city.player = walker.AddComponent<LevelSelectScript>();
        city.player.objectiveText = Label("Objective", confirmation);
        city.player.cashToAddText = Label("Reward", confirmation);
        city.player.warningPanel = warning;
        city.player.warningText = Label("WarningText", warning);
        city.player.confirmationMenu = confirmation;
        city.player.timeObject = timer;
        city.player.levelController = levelController;
        var buttons = walker.AddComponent<GetInButtonScript>();
        buttons.getInButton = Make("GetInButton", canvas);
        buttons.getOnBike = Make("GetOnBikeButton", canvas);
        buttons.getOnBikeRed = Make("GetOnRedBikeButton", canvas);

        city.levels.startPoints = new GameObject[9];
        // Nine markers for jobs 2 to 10 are stored at index job minus 2, so job 7 lands in
        // startPoints[5]. Each marker gets two spots whose tag is the job number as text, here
        // "7".
        for (int job = 2; job <= 10; job++)
        {
            var marker = city.levels.startPoints[job - 2] = Make("Marker" + job, levelController);
            Body("Spot", job.ToString(), marker);
            Body("Spot", job.ToString(), marker);
        }

        // The police holder is tagged CopCar and sits under LevelController. Its car chases the
        // walker's transform, and its catch script shares the timer and fail dialog with the other
        // scripts.
        var police = city.levels.copCars = Make("Police", levelController, "CopCar");
        var policeCar = Body("PoliceCar", "Untagged", police);
        policeCar.AddComponent<NavMeshAgent>();
        var chase = policeCar.AddComponent<policeChase>();
        chase.thisObject = policeCar.transform;
        chase.target = walker.transform;
        var bust = policeCar.AddComponent<policeCatch>();
        bust.timer = timer;
        bust.failedNote = failDialog;
        bust.failedText = Label("FailText", failDialog);
        bust.levelController = levelController;
        Make("PoliceWheel", policeCar).AddComponent<policeCarWheelsMoving>();

        // Each job's points in the order LevelsReset indexes them; a checkpoint leads to the next
        // point, and job 10's checkpoint to the rival vehicle, whose wreck leads to its end point.
        int[] checkpoints = { 0, 2, 4, 7, 9, 12, 14 };
        // next holds the point made in the previous pass, starting with the inactive rival
        // vehicle.
        var next = Make("RivalVehicle", levelController, active: false);
        next.AddComponent<AudioSource>();
        var rival = next.AddComponent<HitCar>();
        rival.middleMenu = middleMenu;
        rival.middleText = middleText;
        rival.levelController = levelController;
        // EndAt is a local function declared below. C# allows the call here because every variable
        // it reads is already assigned.
        rival.nextPoint = EndAt(Make("RivalEndPoint", levelController, active: false));
        city.levels.missionPoint = new GameObject[15];
        // The points are built from the last index down, so each checkpoint can point at the one
        // after it. Point 14 gets the rival vehicle, 13 is an end point, 12 points at 13, and 0
        // points at 1.
        for (int i = 14; i >= 0; i--)
        {
            var point = city.levels.missionPoint[i] = Make("MissionPoint" + i, levelController);
            // IndexOf gives -1 for an index that is not in checkpoints, and that makes the point
            // an end point.
            if (Array.IndexOf(checkpoints, i) < 0)
                EndAt(point);
            else
            {
                var checkpoint = point.AddComponent<MiddleScript>();
                checkpoint.middleMenu = middleMenu;
                checkpoint.middleText = middleText;
                checkpoint.levelController = levelController;
                checkpoint.nextPoint = next;
            }
            next = point;
        }

        // Returns the point it was given, so it can be used inline. Every EndPoint shares one
        // controller, timer, win note and win text.
        GameObject EndAt(GameObject point)
        {
            var end = point.AddComponent<EndPoint>();
            end.gameControl = levelController;
            end.timerPanel = timer;
            end.endGameNote = winNote;
            end.winText = winText;
            return point;
        }

        var vehicles = Make("Vehicles");
        var cars = city.vehicles = vehicles.AddComponent<CarChange>();
        cars.thirdPerson = walker;
        cars.thirdPersonCamera = Make("WalkerCamera", vehicles);
        cars.thirdPersonInput = Make("WalkerInput", canvas);
        // Cars starts inactive, so the four car bodies and the wheels under it are inactive in
        // hierarchy though their own flags are set. Their scripts wait for Cars to be activated.
        cars.Cars = Make("Cars", vehicles, active: false);
        cars.saloonCar = Body("saloon", "playerCar", cars.Cars);
        cars.coupeCar = Body("coupe", "playerCar", cars.Cars);
        cars.muscleCar = Body("muscle", "playerCar", cars.Cars);
        cars.classicCar = Body("classic", "playerCar", cars.Cars);
        cars.saloonCarCamera = Make("SaloonCamera", vehicles);
        cars.coupeCarCamera = Make("CoupeCamera", vehicles);
        cars.muscleCarCamera = Make("MuscleCamera", vehicles);
        cars.classicCarCamera = Make("ClassicCamera", vehicles);
        cars.carInputCanvas = Make("CarControls", canvas, active: false);
        // Eight materials in field order. Every wheel's ChangeWheelMaterial gets the same eight
        // objects, from looks[0] as classicRef through looks[7] as coupeWheel.
        var wheelLook = new[] { "classicRef", "classicWheel", "saloonRef", "saloonWheel", "muscleRef", "muscleWheel", "coupeRef", "coupeWheel" };
        var looks = Array.ConvertAll(wheelLook, name => new Material(name));
        var wheels = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            wheels[i] = Make("Wheel" + (i + 1), cars.Cars);
            // Each wheel starts with two blank materials. The setter copies the array, so the
            // array made here is not kept.
            wheels[i].AddComponent<Renderer>().materials = new[] { new Material("blank"), new Material("blank") };
            var wheel = wheels[i].AddComponent<ChangeWheelMaterial>();
            (wheel.classicRef, wheel.classicWheel, wheel.saloonRef, wheel.saloonWheel) = (looks[0], looks[1], looks[2], looks[3]);
            (wheel.muscleRef, wheel.muscleWheel, wheel.coupeRef, wheel.coupeWheel) = (looks[4], looks[5], looks[6], looks[7]);
        }
        (cars.wheel1, cars.wheel2, cars.wheel3, cars.wheel4) = (wheels[0], wheels[1], wheels[2], wheels[3]);

        // The bikes are tagged playerBike, and each arrow is a child of its bike. Their controls,
        // cameras and riders start inactive, and the blue bike alone carries BikeRestart.
        cars.blueBike = Body("BlueBike", "playerBike", vehicles);
        cars.redBike = Body("RedBike", "playerBike", vehicles);
        cars.ArrowBlue = Make("ArrowBlue", cars.blueBike);
        cars.ArrowRed = Make("ArrowRed", cars.redBike);
        cars.bikeInput = Make("BikeControls", canvas, active: false);
        cars.blueBikeCamera = Make("BlueBikeCamera", vehicles, active: false);
        cars.blueBikeCameraController = Make("BlueBikeCameraController", vehicles, active: false);
        cars.blueBikePlayer = Make("BlueBikeRider", cars.blueBike, active: false);
        cars.redBikeInput = Make("RedBikeControls", canvas, active: false);
        cars.redBikeCamera = Make("RedBikeCamera", vehicles, active: false);
        cars.redBikeCameraController = Make("RedBikeCameraController", vehicles, active: false);
        cars.redBikePlayer = Make("RedBikeRider", cars.redBike, active: false);
        city.bikeRestart = cars.blueBike.AddComponent<BikeRestart>();
        city.bikeRestart.restartPanel = Make("RestartPanel", canvas);

        var spawn = vehicles.AddComponent<playerSpawnPoints>();
        var at = new GameObject[12];
        // Twelve spawn points along x, 10 apart from 100, so at[5] stands at (150, 0, 0). The
        // first four go to the car, the next four to the blue bike and the last four to the red
        // bike.
        for (int i = 0; i < 12; i++)
        {
            at[i] = Make("SpawnPoint" + i, vehicles);
            at[i].transform.position = new Vector3(100 + 10 * i, 0, 0);
            at[i].AddComponent<ThirdPersonSpawn>();
        }
        (spawn.carPoint1, spawn.carPoint2, spawn.carPoint3, spawn.carPoint4) = (at[0], at[1], at[2], at[3]);
        (spawn.bikePoint1, spawn.bikePoint2, spawn.bikePoint3, spawn.bikePoint4) = (at[4], at[5], at[6], at[7]);
        (spawn.redBikePoint1, spawn.redBikePoint2, spawn.redBikePoint3, spawn.redBikePoint4) = (at[8], at[9], at[10], at[11]);

        // The car trigger is a body tagged carselect. It and both bike triggers reuse the button
        // objects of the walker's GetInButtonScript, and the bike triggers are children of their
        // bikes with no collider.
        city.carTrigger = Body("CarSelect", "carselect", vehicles).AddComponent<GetInTheCar>();
        city.carTrigger.getInButton = buttons.getInButton;
        city.blueBikeTrigger = Make("BlueBikeSelect", cars.blueBike).AddComponent<GetOnBike>();
        city.blueBikeTrigger.getInButton = buttons.getOnBike;
        city.redBikeTrigger = Make("RedBikeSelect", cars.redBike).AddComponent<GetOnBike>();
        city.redBikeTrigger.getInButton = buttons.getOnBikeRed;

        var gameMenu = Make("GameMenu");
        // menuScript and CancelLevel share GameMenu. CancelLevel's panels are the same objects
        // that the player and timer scripts hold.
        city.menu = gameMenu.AddComponent<menuScript>();
        city.menu.satrtObjective = Make("StartObjective", canvas);
        city.menu.pauseMenu = Make("PauseMenu", canvas);
        city.menu.rateUsPanel = rateUsPanel;
        city.panels = gameMenu.AddComponent<CancelLevel>();
        city.panels.objectivePanel = confirmation;
        city.panels.warningPanel = warning;
        city.panels.losePanel = failDialog;
        city.panels.middlePanel = middleMenu;
        city.panels.winPanel = winNote;
        city.panels.timerPanel = timer;
        city.panels.redBikePosition = cars.redBike;
        city.panels.blueBikePosition = cars.blueBike;

        var bystander = Make("Bystander");
        // The bystander has a rigidbody without gravity and no collider. The traffic car is a body
        // tagged traffic, driven by hoMove at speed 20.
        bystander.AddComponent<Rigidbody>().useGravity = false;
        city.bystander = bystander.AddComponent<CiviliansDeathScript>();
        var traffic = Body("TrafficCar", "traffic");
        traffic.AddComponent<Rigidbody>();
        traffic.AddComponent<hoMove>().speed = 20;
        city.traffic = traffic.AddComponent<TrafficHitControl>();
        // Only here do the city's scripts get Awake and OnEnable, after every reference above is
        // wired.
        return End(city);
    }
}
