/*
 * Chooses a mission when this object's trigger meets a collider whose tag is a level number from
 * "2" to "10". It stores that number under the LevelId preference, plays the click sound, fills in
 * the objective and reward text and opens the confirmation menu. Nothing starts until
 * startMission, which hands the stored level to LevelsReset, hides the start point children and
 * switches on the timer object. The stored LevelId is what the finish, checkpoint and timer
 * scripts read later.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectScript : MonoBehaviour
{
    int missionNumber;
    public Text cashToAddText, objectiveText;
    public GameObject warningPanel;
    public Text warningText;
    public GameObject confirmationMenu;
    public GameObject timeObject,levelController;
    /// <summary>
    /// The menus and the timer start hidden so none shows until a start point is touched or a
    /// mission begins.
    /// </summary>
    void Start()
    {
        confirmationMenu.SetActive(false); 
        warningPanel.SetActive(false);
        timeObject.SetActive(false); 


    }

    void Update()
    {
        
    }

    /// <summary>
    /// Tags are compared as strings, so start points must carry tags named exactly "2" to "10";
    /// there is no branch for "1", and any other tag is ignored. The reward text here is display
    /// only; the payout is decided separately by EndPoint.addCash.
    /// </summary>
    void OnTriggerEnter(Collider target)
    {
        if (target.tag == "2")
        {
            gameObject.GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("LevelId", 2);
            objectiveText.text = "Take the vehicle to the fuel station and refuel the car. Go and collect ransom from designated location.";
            cashToAddText.text = "500";
            confirmationMenu.SetActive(true);
        }
       else if (target.tag == "3")
        {
            gameObject.GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("LevelId", 3);
            objectiveText.text = "Dodge police, Reach next point and get out of police range and dump the vehicle.";
            cashToAddText.text = "1000";
            confirmationMenu.SetActive(true);
        }
        else if (target.tag == "4")
        {
            gameObject.GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("LevelId", 4);
            objectiveText.text = "Get a bike, refuel it and collect the secret package.";
            cashToAddText.text = "800";
            confirmationMenu.SetActive(true);
        }

        else if (target.tag == "5")
        {
            gameObject.GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("LevelId", 5);
            objectiveText.text = "Get to your bike. and go to mafia drug dealer and collect the drugs.";
            cashToAddText.text = "500";
            confirmationMenu.SetActive(true);
        }
        else if (target.tag == "6")
        {
            gameObject.GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("LevelId", 6);
            objectiveText.text = "Dodge police and get out of police range and supply the drugs to designated location.";
            cashToAddText.text = "1200";
            confirmationMenu.SetActive(true);
        }

        else if (target.tag == "7")
        {
            gameObject.GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("LevelId", 7);
            objectiveText.text = "Pickup your partner and drop him to crime site.";
            cashToAddText.text = "800";
            confirmationMenu.SetActive(true);
        }

        else if (target.tag == "8")
        {
            gameObject.GetComponent<AudioSource>().Play();
            // Level 8 is gated on CarChange.lastVehicle equal to 1; otherwise a warning is shown,
            // LevelId keeps its previous value and no confirmation menu opens.
            if (CarChange.lastVehicle == 1)
            {
                PlayerPrefs.SetInt("LevelId", 8);
                objectiveText.text = "Pickup your partner from crime scene and drop him off at designated location.";
                cashToAddText.text = "500";
                confirmationMenu.SetActive(true);
            }
            else
            {
                warningPanel.SetActive(true);
                warningText.text = "You need a car to complete this job.";
            }
        }

        else if (target.tag == "9")
        {
            gameObject.GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("LevelId", 9);
            objectiveText.text = "Refuel the vehicle and avoid police.";
            cashToAddText.text = "1000";
            confirmationMenu.SetActive(true);
        }
        else if (target.tag == "10")
        {
            gameObject.GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("LevelId", 10);
            objectiveText.text = "Get a bike and refuel it. Go to rival gang site and destroy their vehicles. Then out of their site.";
            cashToAddText.text = "2000";
            confirmationMenu.SetActive(true);
        }

         
        
    }

    /// <summary>
    /// Reads LevelId back rather than using a field, so the level last stored by OnTriggerEnter is
    /// the one started. The start point children are switched off after the mission point is
    /// enabled. They stay hidden until LevelsReset.onStartPoints brings them back on a win or
    /// failure.
    /// </summary>
    public void startMission()
    {
        gameObject.GetComponent<AudioSource>().Play();
        levelController.GetComponent<LevelsReset>().startMission(PlayerPrefs.GetInt("LevelId"));
        levelController.GetComponent<LevelsReset>().offAllStartPoints();
        timeObject.SetActive(true);
        confirmationMenu.SetActive(false);
    }
}
