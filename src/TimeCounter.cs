/*
 * Counts the mission down in m:ss on this object's Text. Enabling it sets the starting time for
 * the stored LevelId and starts a once-per-second tick, and reaching 0:00 ends the mission as a
 * failure. The remaining minutes and seconds are kept as strings between ticks and written back
 * into the text each time.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class TimeCounter : MonoBehaviour
{ public GameObject timerBG;
    public GameObject failDialog;
    public GameObject gameControl;
    Text timeText;
    string minutesString, secondsString ;
    int levelId;

    void Awake()
    {}

    void OnEnable()
    {
         // The first tick comes one second later, after timeText and the time strings below are
         // set; InvokeRepeating uses scaled time, so a time scale of 0 pauses the countdown.
         InvokeRepeating("Counter", 1.0f, 1.0f);

        levelId = PlayerPrefs.GetInt("LevelId");

        timeText = transform.GetComponent<Text>();
        SetLevelTime(PlayerPrefs.GetInt("LevelId"));

        // Expects SetLevelTime to have written an m:ss value; a LevelId outside 1 to 10 leaves the
        // existing text, which must still contain a colon.
        string[] values = timeText.text.Split(':');
        minutesString = values[0];
        secondsString = values[1];

        Debug.Log(PlayerPrefs.GetInt("LevelId"));
        Debug.Log("Cheack");
    }

    void OnDisable()
    {
         // Cancelling here keeps a later OnEnable from stacking a second repeating tick.
         CancelInvoke("Counter");
    }

    void Start()
    {
        
    }

    void Counter()
    {
        if (!timeText.text.Contains("0:00"))
        {
            MinutesSeconds(minutesString, secondsString);
        }
        else if (timeText.text.Contains("0:00"))
        {
            CancelInvoke("Counter");
            gameOver();
        }
    }

    /// <summary>
    /// Removes one second per call. A seconds string containing "00" wraps to 59 and lowers
    /// minutes, so "3:00" becomes "2:59". Otherwise seconds drop by one and are zero-padded, so
    /// "2:10" becomes "2:09".
    /// </summary>
    void MinutesSeconds(string minutes, string seconds)
    {
        if (seconds.Contains("00"))
        {
            seconds = "59";
            minutes = (int.Parse(minutes) - 1).ToString();
            minutesString = minutes;
            secondsString = seconds;
        }
        else
        {
            secondsString = (int.Parse(seconds) - 1).ToString();
        }

        if (secondsString.Length == 1)
        {
            secondsString = "0" + secondsString;
        }

        timeText.text = minutesString + ":" + secondsString;
    }

    void SetLevelTime(int levelId)
    {
        switch(levelId)
        {
            case 1:
                timeText.text = "1:00";
                break;
            case 2:
                timeText.text = "3:00";
                break;
            case 3:
                timeText.text = "4:00";
                break;
            case 4:
                timeText.text = "6:00";
                break;
            case 5:
                timeText.text = "5:00";
                break;
            case 6:
                timeText.text = "6:00";
                break;
            case 7:
                timeText.text = "7:00";
                break;
            case 8:
                timeText.text = "3:00";
                break;
            case 9:
                timeText.text = "8:00";
                break;
            case 10:
                timeText.text = "9:00";
                break;
        }
    }

    void gameOver()
    {
        if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0)
        {
            MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        }
        Debug.Log("Game Over...! Mission Failed ...!");
        GameObject audioMan;
        audioMan = GameObject.FindGameObjectWithTag("AudioManager");  
        audioMan.GetComponent<AudioClipController>().missionFailAudio();
        gameControl.GetComponent<LevelsReset>().onStartPoints();
        gameControl.GetComponent<LevelsReset>().offAllMissionsPoints();
        timerBG.SetActive(false);
        // FindGameObjectWithTag returns null when no cop car is active, so the check avoids
        // calling SetActive on nothing.
        if(GameObject.FindGameObjectWithTag("CopCar") != null)
        {
              GameObject.FindGameObjectWithTag("CopCar").SetActive(false);
        }
        failDialog.SetActive(true);
    }

    void Update()
    {
        
    }
}
