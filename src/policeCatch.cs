/*
 * Counts a cop car's collisions with a player bike or car, and the third hit busts the player. A
 * bust fails the job, resets the map markers and hides a cop car.
 */
using UnityEngine;
using UnityEngine.UI;

public class policeCatch : MonoBehaviour
{
    int hitCount;
    public GameObject timer;
    public GameObject failedNote;
    public Text failedText;
    public GameObject levelController;

    void Start()
    {
       hitCount = 0;
    }

    void OnEnable()
    {
        // Resetting on enable gives each mission that turns the cops on a fresh count of three
        // hits.
        hitCount = 0;
    }

    void Update()
    {

    }

    /// <summary>
    /// OnCollisionEnter fires once when contact begins, so staying pressed against the car counts
    /// as a single hit.
    /// </summary>
    void OnCollisionEnter(Collision target)
    {
        if(target.gameObject.tag == "playerBike" || target.gameObject.tag == "playerCar")
        {
            Debug.Log(target);
            hitCount++;
            Debug.Log(hitCount);
            if(hitCount >= 3)
            {
                GameObject audioMan;
                audioMan = GameObject.FindGameObjectWithTag("AudioManager");  
                audioMan.GetComponent<AudioClipController>().missionFailAudio();
                failedNote.SetActive(true); 
                timer.SetActive(false);
                failedText.text = "Busted\nJob Failed ...!";
                levelController.GetComponent<LevelsReset>().offAllMissionsPoints();
                levelController.GetComponent<LevelsReset>().onStartPoints();
                GameObject.FindGameObjectWithTag("CopCar").SetActive(false);
                if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0)
                {
                    MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
                }
            }
        }
    }

}
