/*
 * Counts Bat-tagged colliders entering this trigger. From 15 hits the AudioSource replays, and
 * from 25 the middle menu shows a message, LevelsReset turns off all mission points and the next
 * point appears.
 */
using UnityEngine;
using UnityEngine.UI;

public class HitCar : MonoBehaviour 
{
    public GameObject middleMenu;
    public Text middleText;
    public GameObject levelController;
    public GameObject nextPoint;

    private int hitCount;

	// Use this for initialization
	void Start () 
    {
        hitCount = 0;

        
	}

    /// <summary>
    /// The count restarts each time the object is re-enabled, not only at Start.
    /// </summary>
    void OnEnable() 
    {
        hitCount = 0;
        
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider target)
    {
        Debug.Log("BatHitted");
        if (target.tag == "Bat")
        {
            hitCount += 1;
            Debug.Log("HitCount" + hitCount);
        }

        // Checked on every trigger entry, Bat or not, so past 15 any entering collider replays the
        // sound; at 25 or more both blocks run on each entry.
        if (hitCount >= 15 )
        {
            // play sound
            GetComponent<AudioSource>().Play();
        }

        if (hitCount >= 25)
        {
            middleText.text = "Vehicle damanged. Now get out of site.";
            middleMenu.SetActive(true);
            levelController.GetComponent<LevelsReset>().offAllMissionsPoints();
            nextPoint.SetActive(true);
        }
       
    }

}
