/*
 * Shows the entry button while an object tagged Player is inside this trigger, and hides it again
 * when that object leaves.
 */
using UnityEngine;

public class GetOnBike : MonoBehaviour {
    public GameObject getInButton;

    void OnTriggerEnter(Collider target)
    {
        if (target.tag == "Player")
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
