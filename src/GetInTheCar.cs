using UnityEngine;

public class GetInTheCar : MonoBehaviour {
    public GameObject getInButton;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// The get-in button is shown only while an object tagged Player is inside this trigger.
    /// </summary>
    void OnTriggerEnter(Collider target)
    {
        if(target.tag == "Player")
        {
           getInButton.SetActive(true);
        }
    }

    void OnTriggerExit(Collider target)
    {
        if (target.tag == "Player")
        {
            getInButton.SetActive(false);
        }
    }

}
