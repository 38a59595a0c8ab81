using UnityEngine;
using UnityEngine.UI;

public class cashCount : MonoBehaviour {

	/// <summary>
	/// Static, so every instance shares one total. Each Start reloads it from PlayerPrefs.
	/// </summary>
	private static int cashTotal;

	// Use this for initialization
	void Start () {

		cashTotal =  PlayerPrefs.GetInt("cash");
		this.gameObject.GetComponent<Text> ().text = "" + cashTotal;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Adds the amount (a negative one subtracts), then saves and refreshes the label.
	/// </summary>
	public  void updateCash(int cash){
		cashTotal = cashTotal + cash;
		PlayerPrefs.SetInt ("cash", cashTotal);
		this.gameObject.GetComponent<Text> ().text = ""+cashTotal;
	}
}
