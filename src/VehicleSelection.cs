/*
 * Drives a four-vehicle selection screen whose state lives in PlayerPrefs. currentCarNumber runs
 * from 1 to 4 and indexes Cars and carsInfo at that number minus one. Next and previous swap which
 * model and info panel are active. Every frame, updateBuyStatus maps the number to a price and an
 * owned-flag key, then either shows the buy button and lock or enables play. buycar only opens the
 * success or fail popup. BuyConfirmed deducts the price and marks the car owned, and playSelected
 * stores carNumber before loading GamePlay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class VehicleSelection : MonoBehaviour {

	public GameObject buyButton;
	public GameObject playButton;
	public GameObject lockImage;
	public Text cashPriceText;
	public Text cashText;
	public GameObject nextButton;
	public GameObject previousButton;
	public GameObject loadingScreen;
	public GameObject[] Cars;
	public GameObject[] carsInfo;
	public GameObject buyFailMenu;
	public GameObject butSuccesMenu;
	private GameObject currentCar;
	private GameObject currentcarInfo;
	/// <summary>
	/// One-based index of the shown vehicle, valid from 1 to 4; the array slot is this value minus
	/// one.
	/// </summary>
	private int currentCarNumber=1;
	
	// Use this for initialization
	void Start () {
		currentCarNumber = 1;
		// GetInt returns 0 for a missing key, so this block runs only on first launch. It seeds
		// 5000 cash, clears all four owned flags and stores FirstTime as 1 so it never repeats.
		if (PlayerPrefs.GetInt("FirstTime") == 0) {
			// Disabling play here is overwritten by updateBuyStatus on the first Update.
			playButton.GetComponent<Button>().enabled = false;
			playButton.GetComponent<Animator> ().enabled = false;
			PlayerPrefs.SetInt("cash",5000);
			PlayerPrefs.SetInt("coupe",0);
			PlayerPrefs.SetInt("classic",0);
			PlayerPrefs.SetInt("muscle",0);
			PlayerPrefs.SetInt("saloon",0);
			PlayerPrefs.SetInt ("FirstTime",1);
			Debug.Log("2nd Time");
			
		}

		buyFailMenu.SetActive (false);
		butSuccesMenu.SetActive (false);
		loadingScreen.SetActive (false);
		// Only the first vehicle and its info panel are activated here; the others are not
		// deactivated, so they must start inactive in the scene. Cars and carsInfo need at least
		// four entries for navigation to stay in range.
		currentCar = Cars [0];
		currentcarInfo = carsInfo [0];
		currentCar.SetActive (true);
		currentcarInfo.SetActive (true);
		cashText.text = "" + PlayerPrefs.GetInt("cash");
		}
	
	// Update is called once per frame
	void Update () {
		// Polling every frame keeps the buy, lock and play state in step after a purchase or a
		// vehicle change, with no explicit refresh call.
		updateBuyStatus ();
	}

	public void nextVehicle(){
		// The guard stops at 4. For example, at 3 the number becomes 4 and Cars[3] is shown.
		if (currentCarNumber <4) {
			this.gameObject.GetComponent<AudioSource> ().Play ();
			currentCarNumber++;
			currentCar.SetActive(false);
			currentcarInfo.SetActive (false);
			currentCar = Cars [currentCarNumber-1];
			currentcarInfo = carsInfo [currentCarNumber-1];
			currentCar.SetActive (true);
			currentcarInfo.SetActive (true);
			Debug.Log (currentCarNumber);
		} 

		// Only the Button component is disabled, so the object stays visible but no longer handles
		// clicks.
		if (currentCarNumber >= 4) {
			nextButton.GetComponent<Button>().enabled = false;
		}

		// For the middle positions 2 and 3, both buttons are re-enabled, undoing an earlier
		// end-of-range disable.
		if (currentCarNumber < 4 && currentCarNumber > 1) {
			nextButton.GetComponent<Button>().enabled = true ;
			previousButton.GetComponent<Button>().enabled = true ;
		}
	}
	public void previousVehicle(){
		if (currentCarNumber >1) {
			this.gameObject.GetComponent<AudioSource> ().Play ();
			currentCarNumber--;
			currentCar.SetActive(false);
			currentcarInfo.SetActive (false);
			currentCar = Cars [currentCarNumber-1];
			currentcarInfo = carsInfo [currentCarNumber-1];
			currentCar.SetActive (true);
			currentcarInfo.SetActive (true);
			Debug.Log (currentCarNumber);
		}
		// A value below 2 means position 1, the first vehicle.
		if (currentCarNumber < 2) {
			previousButton.GetComponent<Button>().enabled = false;
		}
		if (currentCarNumber < 4 && currentCarNumber > 1) {
			nextButton.GetComponent<Button>().enabled = true ;
			previousButton.GetComponent<Button>().enabled = true ;
		}
	}
	public void mainMenu() {
		this.gameObject.GetComponent<AudioSource> ().Play ();
		loadingScreen.SetActive (true);
		SceneManager.LoadScene("MainMenu");
	}
	public void playSelected() {
		this.gameObject.GetComponent<AudioSource> ().Play ();
		// Persists the 1-based number, not the array index.
		PlayerPrefs.SetInt ("carNumber",currentCarNumber);
		loadingScreen.SetActive (true);
		SceneManager.LoadScene("GamePlay");
	}
	public void unlockAll(){
		this.gameObject.GetComponent<AudioSource> ().Play ();
		// Only plays the click sound and logs; no prefs change here.
		Debug.Log ("UnlockAll");
	}
	public void buycar(){
		// Prices by number are 1 → 5000, 2 → 8000, 3 → 10000 and 4 → 12000. They must match the
		// amounts in updateBuyStatus and BuyConfirmed.
		int CarPrice = 0;
		this.gameObject.GetComponent<AudioSource> ().Play ();
		Debug.Log ("Buy Car");
		if (currentCarNumber == 1) {
			CarPrice = 5000;
		} else if (currentCarNumber == 2) {
			CarPrice = 8000;
		} else if (currentCarNumber == 3) {
			CarPrice = 10000;
		} else if( currentCarNumber == 4){
			CarPrice = 12000;
		}
		// Equal cash is enough; for example, 5000 cash buys car 1. Nothing is deducted here,
		// because only BuyConfirmed subtracts the price.
		if (CarPrice <= PlayerPrefs.GetInt ("cash")) {
			butSuccesMenu.SetActive (true);
		} else {
			buyFailMenu.SetActive (true);
		}
	}
	public void BuyFailMenu(){
		this.gameObject.GetComponent<AudioSource> ().Play ();
		buyFailMenu.SetActive (false);
	}
	/// <summary>
	/// Declining just hides the success popup; nothing is saved.
	/// </summary>
	public void buyNoButton(){
		this.gameObject.GetComponent<AudioSource> ().Play ();
		butSuccesMenu.SetActive (false);
	}
	/// <summary>
	/// Maps the number to a displayed price and an owned key: 1 is saloon, 2 coupe, 3 muscle and 4
	/// classic. A stored 1 hides the buy button and lock and enables play; any other value shows
	/// them and disables play.
	/// </summary>
	private void updateBuyStatus(){
		int BuyStatus;
		if (currentCarNumber == 1) {
			cashPriceText.text = "5000";
			BuyStatus = PlayerPrefs.GetInt ("saloon");
			if (BuyStatus == 1) {
				buyButton.SetActive (false);
				lockImage.SetActive (false);
				playButton.GetComponent<Button> ().enabled = true;
				playButton.GetComponent<Animator> ().enabled = true;
			} else {
				buyButton.SetActive (true);
				lockImage.SetActive (true);
				playButton.GetComponent<Button> ().enabled = false;
				playButton.GetComponent<Animator> ().enabled = false;
			}
		} else if (currentCarNumber == 2) {
			cashPriceText.text = "8000";
			BuyStatus = PlayerPrefs.GetInt ("coupe");
			if (BuyStatus == 1) {
				buyButton.SetActive (false);
				lockImage.SetActive (false);
				playButton.GetComponent<Button> ().enabled = true;
				playButton.GetComponent<Animator> ().enabled = true;
			} else {
				buyButton.SetActive (true);
				lockImage.SetActive (true);
				playButton.GetComponent<Button> ().enabled = false;
				playButton.GetComponent<Animator> ().enabled = false;
			}
		} else if (currentCarNumber == 3) {
			cashPriceText.text = "10000";
			BuyStatus = PlayerPrefs.GetInt ("muscle");
			if (BuyStatus == 1) {
				buyButton.SetActive (false);
				lockImage.SetActive(false) ;
				playButton.GetComponent<Button> ().enabled = true;
				playButton.GetComponent<Animator> ().enabled = true;
			} else {
				buyButton.SetActive (true);
				lockImage.SetActive(true) ;
				playButton.GetComponent<Button> ().enabled = false;
				playButton.GetComponent<Animator> ().enabled = false;
			}
		} else if (currentCarNumber == 4) {
			cashPriceText.text = "12000";
			BuyStatus = PlayerPrefs.GetInt ("classic");
			if (BuyStatus == 1) {
				buyButton.SetActive (false);
				lockImage.SetActive (false);
				playButton.GetComponent<Button> ().enabled = true;
				playButton.GetComponent<Animator> ().enabled = true;
			} else {
				buyButton.SetActive (true);
				lockImage.SetActive(true) ;
				playButton.GetComponent<Button> ().enabled = false;
				playButton.GetComponent<Animator> ().enabled = false;
			}
		}
	}
	public void BuyConfirmed(){
		Debug.Log ("Theak Hai bahi Khareed lay Ab Khush ???? ");
		// The balance is not rechecked here; only buycar compares it. For example, with 9000 cash
		// and car 2, 1000 is stored and coupe is set to 1.
		int cash = PlayerPrefs.GetInt("cash");
		
		if (currentCarNumber == 1) {
			cash -= 5000;
			PlayerPrefs.SetInt ("cash", cash);
			PlayerPrefs.SetInt ("saloon", 1);
		} else if (currentCarNumber == 2) {
			cash -= 8000;
			PlayerPrefs.SetInt ("cash", cash);
			PlayerPrefs.SetInt ("coupe", 1);
		} else if (currentCarNumber == 3) {
			cash -= 10000;
			PlayerPrefs.SetInt ("cash", cash);
			PlayerPrefs.SetInt ("muscle", 1);
		} else if (currentCarNumber == 4) {
			cash -= 12000;
			PlayerPrefs.SetInt ("cash", cash);
			PlayerPrefs.SetInt ("classic", 1);
		}
		// Refreshes the shown cash. The next Update then hides the buy button and lock and enables
		// play through updateBuyStatus.
		cashText.text = "" + cash;
		butSuccesMenu.SetActive (false);
		
	}
}
