/*
 * Hides the level's objective, warning, lose, middle and win panels at scene start. It provides
 * one handler per panel that plays the button click through the AudioClipController on the object
 * tagged AudioManager, then hides that panel. resetBikesPosition returns the two bike objects to
 * fixed world positions with no rotation.
 */
using UnityEngine;

public class CancelLevel : MonoBehaviour {
    public GameObject objectivePanel;
    public GameObject warningPanel;
    public GameObject losePanel;
    public GameObject middlePanel;
    public GameObject winPanel;
    public GameObject timerPanel;
    public GameObject redBikePosition;
    public GameObject blueBikePosition;

    /// <summary>
    /// Looked up again on every handler call. An object tagged AudioManager with an
    /// AudioClipController must exist, otherwise the lookup fails before the panel is hidden.
    /// </summary>
    GameObject audioManager;

    

	// Use this for initialization
	void Start () {
        // timerPanel is left in its scene state here; only offWinPanel hides it.
        objectivePanel.SetActive(false);
        warningPanel.SetActive(false);
        losePanel.SetActive(false);
        middlePanel.SetActive(false);
        winPanel.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void cancelSelectMission()
    {
        audioManager = GameObject.FindGameObjectWithTag("AudioManager");
        audioManager.GetComponent<AudioClipController>().buttonAudio();
        objectivePanel.SetActive(false);
    }

    public void offWarningPanel()
    {
        audioManager = GameObject.FindGameObjectWithTag("AudioManager");
        audioManager.GetComponent<AudioClipController>().buttonAudio();
        warningPanel.SetActive(false);

    }

    public void offLoseOanel()
    {
        audioManager = GameObject.FindGameObjectWithTag("AudioManager");
        audioManager.GetComponent<AudioClipController>().buttonAudio();
        losePanel.SetActive(false);
    }

    public void offmiddlePanel()
    {
        audioManager = GameObject.FindGameObjectWithTag("AudioManager");
        audioManager.GetComponent<AudioClipController>().buttonAudio();
        middlePanel.SetActive(false);
    }

    public void offWinPanel()
    {
        audioManager = GameObject.FindGameObjectWithTag("AudioManager");
        audioManager.GetComponent<AudioClipController>().buttonAudio();
        // Closing the win panel also hides the timer.
        timerPanel.SetActive(false);
        winPanel.SetActive(false);
        
    }

    public void resetBikesPosition()
    {
        // Fixed world coordinates; the y of -4.2 is shared by both bikes, and rotation is reset to
        // Quaternion.identity.
        redBikePosition.transform.position = new Vector3(-1500.0f, -4.2f, -400.0f);
        blueBikePosition.transform.position = new Vector3(-220.0f, -4.2f, 920.0f);
        redBikePosition.transform.rotation = Quaternion.identity;
        blueBikePosition.transform.rotation = Quaternion.identity;
    }


}
