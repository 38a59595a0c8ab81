/*
 * Hides the car and both bike entry buttons every time this object becomes enabled, not only the
 * first time.
 */
using UnityEngine;

public class GetInButtonScript : MonoBehaviour {

    public GameObject getInButton;
    public GameObject getOnBike;
    public GameObject getOnBikeRed;

    void OnEnable() 
    {
        getInButton.SetActive(false);
        getOnBike.SetActive(false);
        getOnBikeRed.SetActive(false);
        
    }
}
