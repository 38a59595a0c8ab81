/*
 * Controls the in-game menus: it shows the objective panel at start and pauses or resumes by
 * setting Time.timeScale to 0 or 1. It also leaves to the main menu, reloads the gameplay scene
 * and handles the rating panel's buttons. The pause, objective, exit and scene buttons play the
 * click sound through the object tagged AudioManager, found fresh on each call.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class menuScript : MonoBehaviour
{
    public GameObject satrtObjective;
    public GameObject pauseMenu;
    GameObject audioManager;

    public GameObject rateUsPanel;



    void Start()
    {
        satrtObjective.SetActive(true);
        pauseMenu.SetActive(false);
        // The banner is hidden during play only while ads are enabled; mainMenu shows it again.
        if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0)
        {
            MoPubAds.hideBanner();
        }
    }

    void Update()
    {
        
    }

    public void startPause()
    {
        audioManager = GameObject.FindGameObjectWithTag("AudioManager");  
        audioManager.GetComponent<AudioClipController>().buttonAudio();
        pauseMenu.SetActive(true);
        Time.timeScale = 0;
    }

    public void resumePause()
    {
        audioManager = GameObject.FindGameObjectWithTag("AudioManager");  
        audioManager.GetComponent<AudioClipController>().buttonAudio();
        pauseMenu.SetActive(false);
        Time.timeScale = 1;
    }

    public void startObjectiveOk()
    {
        audioManager = GameObject.FindGameObjectWithTag("AudioManager");  
        audioManager.GetComponent<AudioClipController>().buttonAudio();
        satrtObjective.SetActive(false);
        Time.timeScale = 1;
    }

    public void yesExit()
    {
        audioManager = GameObject.FindGameObjectWithTag("AudioManager");  
        audioManager.GetComponent<AudioClipController>().buttonAudio();
        Application.Quit();
    }

    public void mainMenu()
    {
        audioManager = GameObject.FindGameObjectWithTag("AudioManager");  
        audioManager.GetComponent<AudioClipController>().buttonAudio();
        // LoadScene finishes the switch on a later frame, so the ad calls below still run in this
        // method.
        SceneManager.LoadScene("MainMenu");

        if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0)
        {
         MoPubAds.showBanner();
              MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        }
    }

    public void restart()
    {
        audioManager = GameObject.FindGameObjectWithTag("AudioManager");  
        audioManager.GetComponent<AudioClipController>().buttonAudio();
        SceneManager.LoadScene("GamePlay");
    }

     public void rateUSButton () {
        rateUsPanel.SetActive (false);
        AGameUtils.rateUsLink ();
		// Storing 1 under "rateus" stops EndPoint.callrateUs from opening the prompt again; cancel
		// and feedback leave it unset.
		PlayerPrefs.SetInt("rateus", 1);
        Debug.Log("Rated ");
    }
    
    public void cancelRateUs () {
        rateUsPanel.SetActive (false);
    }

    public void feedBackButton () {
        rateUsPanel.SetActive (false);
        AGameUtils.SendFeedbackMail ();
    }


    


}
