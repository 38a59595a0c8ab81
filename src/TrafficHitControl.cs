/*
 * Stops this traffic object while a player bike, player car, player or other traffic collider is
 * inside its trigger, and restarts it when such a collider leaves.
 */
using UnityEngine;

public class TrafficHitControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider target){
		Debug.Log ("Alex");
		if(target.tag == "playerBike" || target.tag == "playerCar" || target.tag=="traffic" || target.tag=="Player" ){

			// The hoMove mover is paused and set to speed 0, and the Rigidbody is made kinematic
			// so physics forces no longer move it.
			this.gameObject.GetComponent<hoMove> ().Pause ();
			this.gameObject.GetComponent<hoMove> ().ChangeSpeed (0.0f);
			this.gameObject.GetComponent<Rigidbody> ().isKinematic = true;
			}

	}
	void OnTriggerExit(Collider target){
		if(target.tag == "playerBike" || target.tag == "playerCar" || target.tag=="traffic" || target.tag=="Player") {
			// Exit restores a fixed speed of 20, not the speed held before entry. Any one matching
			// collider leaving resumes motion, even if another is still inside.
			this.gameObject.GetComponent<hoMove>().Resume();
			this.gameObject.GetComponent<hoMove>().ChangeSpeed(20.0f);
			this.gameObject.GetComponent<Rigidbody> ().isKinematic = false;

		}

	}

}
