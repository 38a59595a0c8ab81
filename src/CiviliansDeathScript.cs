/*
 * Removes this civilian object as soon as a collider tagged playerCar or playerBike hits it.
 */
using UnityEngine;
using System.Collections;

public class CiviliansDeathScript : MonoBehaviour 
{
    void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.tag == "playerCar" || collision.gameObject.tag == "playerBike")
        {
            GetComponent<Rigidbody>().useGravity = true;
            // Destroy takes effect at the end of the current frame, not immediately.
            Destroy(gameObject);
        }
    }

    IEnumerator DieTime()
    {
        yield return new WaitForSeconds(5);
        Destroy(gameObject);
    }
}
