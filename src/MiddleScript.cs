/*
 * Acts as a midway checkpoint for multi-stage missions. When a vehicle enters it during a level
 * with a middle stage, it shows a progress message, clears the mission markers and activates
 * nextPoint, the following target. For levels 3, 6 and 9 it also hides a cop car. Levels 5 and 8
 * have no branch here, so the checkpoint does nothing on them.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiddleScript : MonoBehaviour
{
    public GameObject middleMenu;
    public Text middleText;

    public GameObject levelController;
    public GameObject nextPoint;
    
    GameObject copCars;


    void Awake()
    {
        // Hidden on Awake so the message panel appears only when a checkpoint is reached.
        middleMenu.SetActive(false);
        Debug.Log("Ture");
    }

    void Update()
    {
        
    }
    void OnTriggerEnter(Collider target)
    {
        Debug.Log(PlayerPrefs.GetInt("LevelId"));
         // Each branch checks LevelId first and then the tag; levels 4 and 10 react only to a
         // bike, level 7 only to a car, and the rest to either.
         if(PlayerPrefs.GetInt("LevelId") == 2)
        {
         if(target.tag == "playerBike" || target.tag == "playerCar")
         {
             middleText.text = "Vehicle refueled. Now go and collect ransom from designated location.";
             middleMenu.SetActive(true);
             // The sweep runs before nextPoint is switched on, so if nextPoint is itself one of
             // the mission points it stays visible instead of being turned off again.
             levelController.GetComponent<LevelsReset>().offAllMissionsPoints();
             nextPoint.SetActive(true);
         }
        }

        if(PlayerPrefs.GetInt("LevelId") == 3)
        {
         if(target.tag == "playerBike" || target.tag == "playerCar")
         {
             middleText.text = "Police avoided. Now go and dump the vehicle.";
             middleMenu.SetActive(true);
             levelController.GetComponent<LevelsReset>().offAllMissionsPoints();
             nextPoint.SetActive(true);
              // FindGameObjectWithTag returns a single active object tagged CopCar, or null when
              // none is active; only that one object is hidden.
              copCars = GameObject.FindGameObjectWithTag("CopCar");
             copCars.SetActive(false);
         }
        }

        if(PlayerPrefs.GetInt("LevelId") == 4)
        {
         if(target.tag == "playerBike" )
         {
             middleText.text = "Bike refueled. Now go and collect the secret package.";
             middleMenu.SetActive(true);
             levelController.GetComponent<LevelsReset>().offAllMissionsPoints();
             nextPoint.SetActive(true);
         }
        }

        if(PlayerPrefs.GetInt("LevelId") == 6)
        {
         if(target.tag == "playerBike" || target.tag == "playerCar" )
         {
             middleText.text = "Police Avoided. Now supply the drugs.";
             middleMenu.SetActive(true);
             levelController.GetComponent<LevelsReset>().offAllMissionsPoints();
             nextPoint.SetActive(true);
              copCars = GameObject.FindGameObjectWithTag("CopCar");
              copCars.SetActive(false);
         }
        }

        if(PlayerPrefs.GetInt("LevelId") == 7)
        {
         if(target.tag == "playerCar" )
         {
             middleText.text = "Drop you partner to crime site.";
             middleMenu.SetActive(true);
             levelController.GetComponent<LevelsReset>().offAllMissionsPoints();
             nextPoint.SetActive(true);
         }
        }

        if(PlayerPrefs.GetInt("LevelId") == 9)
        {
        if(target.tag == "playerCar" || target.tag == "playerBike")
        {
             middleText.text = " Police avoided and vehicle refueled. Now dump the vehicle.";
             middleMenu.SetActive(true);
             levelController.GetComponent<LevelsReset>().offAllMissionsPoints();
             copCars = GameObject.FindGameObjectWithTag("CopCar");
             copCars.SetActive(false);
             nextPoint.SetActive(true); 
        }
        }

        if(PlayerPrefs.GetInt("LevelId") == 10)
        {
         if(target.tag == "playerBike" )
         {
             middleText.text = "Bike refueled. Now go to rival gang site and destroy their vehicle.";
             middleMenu.SetActive(true);
             levelController.GetComponent<LevelsReset>().offAllMissionsPoints();
             nextPoint.SetActive(true);
         }
        }


    }
}
