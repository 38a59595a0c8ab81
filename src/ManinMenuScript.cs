/*
 * Runs the main menu: it prepares the banner and both interstitial ads on Awake, opens an exit
 * dialog on the Escape key and loads the vehicleSelection scene from the play button. It also
 * hides the remove-ads button once that preference reads 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ManinMenuScript : MonoBehaviour
{
    public GameObject exitMenu;
    public GameObject loadingScreen;
    GameObject sound;

    public GameObject removeads;


    void Awake()
    {
          MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.BOTTOM_CENTER);
        MoPubAds.loadAd(MoPubAds._interstitialOnStartId);
         MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
    }
    void OnEnable()
    {
        exitMenu.SetActive(false);
        loadingScreen.SetActive(false);
        
    }


    void Update()
    {
        // The activeSelf check stops SetActive being called every frame once the button is already
        // hidden.
        if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 1 && removeads.activeSelf)
        {
            removeads.SetActive(false);
        }


        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0)
            {
                MoPubAds.showAd(MoPubAds._interstitialOnStartId);
            }
            gameObject.GetComponent<AudioSource>().Play();
            exitMenu.SetActive(true);
        }
    }

    public void notExit()
    {
        gameObject.GetComponent<AudioSource>().Play();
        exitMenu.SetActive(false);
        // Resets the time scale to 1, undoing a pause such as the 0 set by menuScript.startPause,
        // which is not reset before leaving gameplay.
        Time.timeScale = 1;
    }

    public void yesExit()
    {
        gameObject.GetComponent<AudioSource>().Play();
        Application.Quit();
    }

    public void moreGames()
    {
        gameObject.GetComponent<AudioSource>().Play();
        Debug.Log("More Games");
        AGameUtils.moreAppsLink();
    }

    public void playGame()
    {
        if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0)
        {
            MoPubAds.showAd(MoPubAds._interstitialOnStartId);
        }
        gameObject.GetComponent<AudioSource>().Play();
        loadingScreen.SetActive(true);
        SceneManager.LoadScene("vehicleSelection");
    }
}
