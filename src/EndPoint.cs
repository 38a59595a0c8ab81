/*
 * Closes out the stored mission as a win when the right player or vehicle enters this trigger. The
 * mission is the one stored under the LevelId preference. Each level has its own block that checks
 * the entering collider's tag and plays the completion sound. The block then hides mission
 * markers, re-rolls the start points through LevelsReset, shows the end note, hides the timer
 * panel, pays the reward through addCash and sets the win text. Afterwards an interstitial is
 * shown unless ads were removed, and callrateUs may open the rating prompt.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;





public class EndPoint : MonoBehaviour
{
    public GameObject gameControl, timerPanel;
    public GameObject endGameNote;
    public Text winText;
    GameObject rateUs;

    /// <summary>
    /// Static, so the win tally is shared by every EndPoint instance and survives scene reloads
    /// within one run of the app; callrateUs reads and resets it.
    /// </summary>
    static int count = 0;

    void Start()
    {
    }

    void Update()
    {
        
    }

   /// <summary>
   /// LevelId is read from PlayerPrefs on every check, so it must still hold the value written when
   /// the mission was chosen at a start point. The blocks are separate ifs rather than else-ifs,
   /// but only one can match because each tests a different LevelId. An unmatched tag, such as a
   /// car entering on level 2 where "Player" is required, does nothing and leaves the mission
   /// running.
   /// </summary>
   void OnTriggerEnter(Collider target)
    {
        if (PlayerPrefs.GetInt("LevelId") == 2 && target.tag == "Player")
        {
            GameObject audioMan;
            audioMan = GameObject.FindGameObjectWithTag("AudioManager");  
            audioMan.GetComponent<AudioClipController>().completeAudio();

            // Hiding every mission point first and then reactivating all start points with a fresh
            // random child puts the map back into its mission-select state so another job can be
            // picked.
            gameControl.GetComponent<LevelsReset>().offAllMissionsPoints();
            gameControl.GetComponent<LevelsReset>().onStartPoints();
            endGameNote.SetActive(true);
            timerPanel.SetActive(false);
            // addCash reads LevelId again itself instead of taking an amount, so it has to run
            // while the preference still holds this level.
            addCash();

            winText.text = "$500\nRansom Collected.";
            Debug.Log("Win");
            // Counted before the rate prompt check, so the third win in a run is the one that can
            // open the prompt.
            count++;
            // A stored value of 0, which is also what GetInt returns when the key was never set,
            // means ads are still enabled.
            if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0)
            {
                MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
            }
            callrateUs();
        }

        // Level 3, like level 9, accepts either a bike or a car; the nested tag check keeps other
        // colliders from finishing it.
        if (PlayerPrefs.GetInt("LevelId") == 3)
        {
            if (target.tag == "playerBike" || target.tag == "playerCar")
            {
                GameObject audioMan;
                audioMan = GameObject.FindGameObjectWithTag("AudioManager");
                audioMan.GetComponent<AudioClipController>().completeAudio();
                gameControl.GetComponent<LevelsReset>().offAllMissionsPoints();
                gameControl.GetComponent<LevelsReset>().onStartPoints();
                endGameNote.SetActive(true);
                timerPanel.SetActive(false);
                addCash();
                count++;
                winText.text = "$1000 Added\nTo your account.";
                if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0)
                {
                    MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
                }
                callrateUs();
            }

        }

        if (PlayerPrefs.GetInt("LevelId") == 4 && target.tag == "Player")
        {
            GameObject audioMan;
            audioMan = GameObject.FindGameObjectWithTag("AudioManager");
            audioMan.GetComponent<AudioClipController>().completeAudio();
            gameControl.GetComponent<LevelsReset>().offAllMissionsPoints();
            gameControl.GetComponent<LevelsReset>().onStartPoints();
            endGameNote.SetActive(true);
            timerPanel.SetActive(false);
            addCash();
            count++;
            winText.text = "Package Collected.\n $800 Added\n";
            if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0)
            {
                MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
            }
            callrateUs();
        }

        // Levels 5 and 10 only finish on a bike, and levels 7 and 8 only on a car; entering with
        // the other vehicle is ignored.
        if (PlayerPrefs.GetInt("LevelId") == 5 &&  target.tag == "playerBike")
        {
            GameObject audioMan;
            audioMan = GameObject.FindGameObjectWithTag("AudioManager");
            audioMan.GetComponent<AudioClipController>().completeAudio();
            gameControl.GetComponent<LevelsReset>().offAllMissionsPoints();
            gameControl.GetComponent<LevelsReset>().onStartPoints();
            endGameNote.SetActive(true);
            timerPanel.SetActive(false);
            addCash();
            count++;
            winText.text = "Drugs Collected.\n $500 Added\n";
            if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0)
            {
                MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
            }
            callrateUs();
        }

         if (PlayerPrefs.GetInt("LevelId") == 6 && target.tag == "Player")
        {
            GameObject audioMan;
            audioMan = GameObject.FindGameObjectWithTag("AudioManager");
            audioMan.GetComponent<AudioClipController>().completeAudio();
            gameControl.GetComponent<LevelsReset>().offAllMissionsPoints();
            gameControl.GetComponent<LevelsReset>().onStartPoints();
            endGameNote.SetActive(true);
            timerPanel.SetActive(false);
            addCash();
            count++;
            winText.text = "Drugs Delivered.\n $1200 Added\n";
            if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0)
            {
                MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
            }
            callrateUs();
        }

         if (PlayerPrefs.GetInt("LevelId") == 7 && target.tag == "playerCar")
        {
            GameObject audioMan;
            audioMan = GameObject.FindGameObjectWithTag("AudioManager");
            audioMan.GetComponent<AudioClipController>().completeAudio();
            gameControl.GetComponent<LevelsReset>().offAllMissionsPoints();
            gameControl.GetComponent<LevelsReset>().onStartPoints();
            endGameNote.SetActive(true);
            timerPanel.SetActive(false);
            addCash();
            count++;
            winText.text = "Partner dropped to crime scene.\n $800 Added\n";
            if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0)
            {
                MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
            }
            callrateUs();
        }

        if (PlayerPrefs.GetInt("LevelId") == 8 && target.tag == "playerCar")
        {
            GameObject audioMan;
            audioMan = GameObject.FindGameObjectWithTag("AudioManager");
            audioMan.GetComponent<AudioClipController>().completeAudio();
            gameControl.GetComponent<LevelsReset>().offAllMissionsPoints();
            gameControl.GetComponent<LevelsReset>().onStartPoints();
            endGameNote.SetActive(true);
            timerPanel.SetActive(false);
            addCash();
            count++;
            winText.text = "Partner dropped to Location.\n $500 Added\n";
            if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0)
            {
                MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
            }
            callrateUs();
        }

        if (PlayerPrefs.GetInt("LevelId") == 9)
        {
            if (target.tag == "playerBike" || target.tag == "playerCar")
            {
                GameObject audioMan;
            audioMan = GameObject.FindGameObjectWithTag("AudioManager");
            audioMan.GetComponent<AudioClipController>().completeAudio();
                gameControl.GetComponent<LevelsReset>().offAllMissionsPoints();
                gameControl.GetComponent<LevelsReset>().onStartPoints();
                endGameNote.SetActive(true);
                timerPanel.SetActive(false);
                addCash();
                count++;
                winText.text = "Vehicle Dumped.\n $1000 Added\n";
                if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0)
                {
                    MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
                }
                callrateUs();
            }

        }

        if (PlayerPrefs.GetInt("LevelId") == 10 && target.tag == "playerBike")
        {
            GameObject audioMan;
            audioMan = GameObject.FindGameObjectWithTag("AudioManager");
            audioMan.GetComponent<AudioClipController>().completeAudio();
            gameControl.GetComponent<LevelsReset>().offAllMissionsPoints();
            gameControl.GetComponent<LevelsReset>().onStartPoints();
            endGameNote.SetActive(true);
            timerPanel.SetActive(false);
            addCash();
            count++;
            winText.text = "You are out of site.\n $2000 Added\n";
            if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0)
            {
                MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
            }
            callrateUs();
        }
    }

    /// <summary>
    /// Opens the rating prompt at most once per three wins. When count reaches 3 and the "rateus"
    /// preference is not yet 1, count drops back to 0 and the first child of the object tagged
    /// rateUs is activated. Example: wins one and two leave count at 1 and 2, and the third reaches
    /// 3 and shows the prompt. Once the rate button stores "rateus" as 1, the prompt never opens
    /// again, though count keeps growing. Cancelling leaves the preference unset, so the prompt
    /// returns after three more wins.
    /// </summary>
    void callrateUs()
    {
        if(count >= 3 && PlayerPrefs.GetInt("rateus") != 1)
        {
            count = 0;
            rateUs = GameObject.FindGameObjectWithTag("rateUs");
            rateUs.transform.GetChild(0).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Pays the level's reward to the object tagged CashText through its cashCount component;
    /// amounts mirror the win texts, e.g. level 6 pays 1200 and level 10 pays 2000. Any LevelId
    /// outside 2 to 10 falls through the switch and pays nothing.
    /// </summary>
    void addCash()
    {
        GameObject cash = GameObject.FindGameObjectWithTag("CashText");
        int levelId = PlayerPrefs.GetInt("LevelId");
        switch (levelId)
        {
            case 2:
                cash.GetComponent<cashCount>().updateCash(500);
                break;
            case 3:
                cash.GetComponent<cashCount>().updateCash(1000);
                break;
             case 4:
                cash.GetComponent<cashCount>().updateCash(800);
                break;
             case 5:
                cash.GetComponent<cashCount>().updateCash(500);
                break;
             case 6:
                cash.GetComponent<cashCount>().updateCash(1200);
                break;
             case 7:
                cash.GetComponent<cashCount>().updateCash(800);
                break;
             case 8:
                cash.GetComponent<cashCount>().updateCash(500);
                break;
             case 9:
                cash.GetComponent<cashCount>().updateCash(1000);
                break;
             case 10:
                cash.GetComponent<cashCount>().updateCash(2000);
                break;
        }
    }
}
