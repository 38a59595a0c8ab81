/*
 * Switches the player between walking, one of four cars and two bikes by toggling GameObjects on
 * and off. Awake reads the car choice stored under the PlayerPrefs key carNumber, turns off every
 * car camera and car body and activates both bikes. Start then shows the chosen body and sets
 * matching wheel materials. getInCar rereads the key to pick that car's camera, while the bike
 * methods swap camera, input and rider objects against the third-person character. On exit the
 * character is placed at a spawn point returned by playerSpawnPoints.
 */
using UnityEngine;

public class CarChange : MonoBehaviour 
{
	/// <summary>
	/// Set to 1 on entering a car and 2 on mounting either bike; leaving a vehicle does not reset
	/// it, and it is 0 until first set.
	/// </summary>
	public static int lastVehicle;
    public GameObject ArrowRed;
    public GameObject ArrowBlue;

    public GameObject saloonCar;
    public GameObject coupeCar;
    public GameObject muscleCar;
    public GameObject classicCar;
    public GameObject Cars;

    public GameObject redBike;
    public GameObject blueBike;

    public GameObject saloonCarCamera;
    public GameObject coupeCarCamera;
    public GameObject muscleCarCamera;
    public GameObject classicCarCamera;

    public GameObject wheel1;
    public GameObject wheel2;
    public GameObject wheel3;
    public GameObject wheel4;

    public GameObject thirdPerson;
    public GameObject thirdPersonCamera;
    public GameObject thirdPersonInput;

    public GameObject carInputCanvas;

    public GameObject bikeInput;

    public GameObject blueBikeCamera;
    public GameObject blueBikeCameraController;
    public GameObject blueBikePlayer;

    public GameObject redBikeInput;
    public GameObject redBikeCamera;
    public GameObject redBikeCameraController;
    public GameObject redBikePlayer;

    public GameObject thirdPersonSpawnPoint;
    public GameObject blueBikePersonSpawnPoint;
    public GameObject redBikePersonSpawnPoint;

    /// <summary>
    /// Set by the select*Car methods to the body they just activated; it stays null if carNumber is
    /// outside 1 to 4.
    /// </summary>
    public static GameObject currentCar;

    /// <summary>
    /// 1 saloon, 2 coupe, 3 muscle, 4 classic; PlayerPrefs.GetInt returns 0 when the key was never
    /// saved.
    /// </summary>
    private int carNumber;

    /// <summary>
    /// Awake runs before Start, so every car and car camera is off before Start turns on the
    /// selected one.
    /// </summary>
    void Awake()
	{
        carNumber = PlayerPrefs.GetInt("carNumber");

        offCarCamera();

        redBike.SetActive(true);
        blueBike.SetActive(true);
        offAllCars();

    }

    void Start()
    {
        // Any other value, including the default 0, activates neither Cars nor any car body.
        switch(carNumber)
        {
            case 1:
            // The parent Cars is activated first so the body enabled next is actually active in
            // the hierarchy.
            Cars.SetActive(true);
                selectSaloonCar();
                break;
            case 2:
            Cars.SetActive(true);
                selectCoupeCar();
                break;
            case 3:
            Cars.SetActive(true);
                selectMuscleCar();
                break;
            case 4:
            Cars.SetActive(true);
                selectClassicCar();
                break;
        }
    }

    public void selectClassicCar()
    {
        // After offAllCars the car itself is inactive, so activeInHierarchy is false and the
        // branch below always runs.
        offAllCars();

        if (!classicCar.activeInHierarchy)
        {
            classicCar.SetActive(true);
            // The same four wheel objects serve every car, so each selection repaints them for the
            // chosen body.
            wheel1.GetComponent<ChangeWheelMaterial>().selectClassic();
            wheel2.GetComponent<ChangeWheelMaterial>().selectClassic();
            wheel3.GetComponent<ChangeWheelMaterial>().selectClassic();
            wheel4.GetComponent<ChangeWheelMaterial>().selectClassic();
            currentCar = classicCar;
        }

    }
    /// <summary>
    /// Body and camera are chosen separately; getInCar calls these, and offCarCamera first ensures
    /// only one car camera remains on.
    /// </summary>
    public void selectClassicCamera()
    {
        offCarCamera();
        classicCarCamera.SetActive(true);
    }

    public void selectSaloonCar()
    {
        offAllCars();

        if (!saloonCar.activeInHierarchy)
        {
            saloonCar.SetActive(true);
            wheel1.GetComponent<ChangeWheelMaterial>().selectSaloon();
            wheel2.GetComponent<ChangeWheelMaterial>().selectSaloon();
            wheel3.GetComponent<ChangeWheelMaterial>().selectSaloon();
            wheel4.GetComponent<ChangeWheelMaterial>().selectSaloon();
            currentCar = saloonCar;
        }

    }
    public void selectSaloonCamera()
    {
        offCarCamera();
        saloonCarCamera.SetActive(true);
    }

    public void selectCoupeCar()
    {
        offAllCars();

        if (!coupeCar.activeInHierarchy)
        {
            coupeCar.SetActive(true);
            wheel1.GetComponent<ChangeWheelMaterial>().selectCoupe();
            wheel2.GetComponent<ChangeWheelMaterial>().selectCoupe();
            wheel3.GetComponent<ChangeWheelMaterial>().selectCoupe();
            wheel4.GetComponent<ChangeWheelMaterial>().selectCoupe();
            currentCar = coupeCar;
        }

    }
    public void selectCoupeCamera()
    {
        offCarCamera();
        coupeCarCamera.SetActive(true);
    }

    public void selectMuscleCar()
    {
        offAllCars();

        if (!muscleCar.activeInHierarchy)
        {
            wheel1.GetComponent<ChangeWheelMaterial>().selectMuscle();
            wheel2.GetComponent<ChangeWheelMaterial>().selectMuscle();
            wheel3.GetComponent<ChangeWheelMaterial>().selectMuscle();
            wheel4.GetComponent<ChangeWheelMaterial>().selectMuscle();
            muscleCar.SetActive(true);
            currentCar = muscleCar;
        }

    }
    public void selectMuscleCamera()
    {
        offCarCamera();
        muscleCarCamera.SetActive(true);
    }

    void offCarCamera()
    {
        saloonCarCamera.SetActive(false);
        coupeCarCamera.SetActive(false);
        muscleCarCamera.SetActive(false);
        classicCarCamera.SetActive(false);
    }

    void offAllCars()
    {
        saloonCar.SetActive(false);
        coupeCar.SetActive(false);
        muscleCar.SetActive(false);
        classicCar.SetActive(false);
    }

    void offThirdPerson()
    {
        thirdPerson.SetActive(false);
        thirdPersonCamera.SetActive(false);
        thirdPersonInput.SetActive(false);
    }

    /// <summary>
    /// Rereads carNumber instead of using the value from Awake. An unknown value still turns off
    /// the third-person rig but enables no car camera and no car input canvas.
    /// </summary>
    public void getInCar()
    {

        lastVehicle = 1;
        offThirdPerson();
        carNumber = PlayerPrefs.GetInt("carNumber");

        switch (carNumber)
        {
            case 1:
                Debug.Log("Controller Changed to Car");
                selectSaloonCamera();
                carInputCanvas.SetActive(true);
                break;
            case 2:
                selectCoupeCamera();
                carInputCanvas.SetActive(true);
                break;
            case 3:
                selectMuscleCamera();
                carInputCanvas.SetActive(true);
                break;
            case 4:
                selectClassicCamera();
                carInputCanvas.SetActive(true);
                break;
        }

    }

    public void outOfCar()
    {
        thirdPerson.SetActive(true);

        // Overwrites the inspector-assigned field with the spawn point returned by
        // playerSpawnPoints on this same GameObject; its position is then copied to the character.
        thirdPersonSpawnPoint = this.gameObject.GetComponent<playerSpawnPoints>().spawnPointForCar();

        thirdPerson.transform.position = thirdPersonSpawnPoint.transform.position; 
        thirdPersonCamera.SetActive(true);
        offCarCamera();
        thirdPersonInput.SetActive(true);
        carInputCanvas.SetActive(false);
    }

    /// <summary>
    /// Blue bike entry: hides ArrowBlue while riding, and outOfBike shows it again.
    /// </summary>
    public void getOnBike()
    {
		lastVehicle = 2;
        offThirdPerson();

        ArrowBlue.SetActive(false);

        bikeInput.SetActive(true);
        blueBikeCamera.SetActive(true);
        blueBikeCameraController.SetActive(true);
        blueBikePlayer.SetActive(true);
    }

    public void outOfBike()
    {
        blueBikeCamera.SetActive(false);
        blueBikeCameraController.SetActive(false);
        blueBikePlayer.SetActive(false);
        bikeInput.SetActive(false);

        ArrowBlue.SetActive(true);

        thirdPerson.SetActive(true);
        thirdPersonCamera.SetActive(true);
        thirdPersonInput.SetActive(true);

        // The character is reactivated before being moved to the spawn point returned for the blue
        // bike.
        blueBikePersonSpawnPoint = this.gameObject.GetComponent<playerSpawnPoints>().spawnPointForBike();

        thirdPerson.transform.position = blueBikePersonSpawnPoint.transform.position;
    }

    /// <summary>
    /// Red bike counterpart of getOnBike, with its own input, camera, controller, rider and
    /// ArrowRed; lastVehicle is also 2.
    /// </summary>
    public void getOnBikeRed()
    {
		lastVehicle = 2;
        offThirdPerson();
        ArrowRed.SetActive(false);

        redBikeInput.SetActive(true);
        redBikeCamera.SetActive(true);
        redBikeCameraController.SetActive(true);
        redBikePlayer.SetActive(true);
    }

    public void outOfBikeRed()
    {
        redBikeInput.SetActive(false);
        redBikeCamera.SetActive(false);
        redBikeCameraController.SetActive(false);
        redBikePlayer.SetActive(false);
        ArrowRed.SetActive(true);

        thirdPerson.SetActive(true);
        thirdPersonCamera.SetActive(true);
        thirdPersonInput.SetActive(true);

        // Uses the red-bike spawn point, so the two bikes place the character at different spots.
        redBikePersonSpawnPoint = this.gameObject.GetComponent<playerSpawnPoints>().spawnPointForBikeRed();

        thirdPerson.transform.position = redBikePersonSpawnPoint.transform.position;
    }

}
