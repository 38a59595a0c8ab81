/*
 * Each frame casts a 10-unit ray along the object's forward axis. It sets hitState true when the
 * ray hits anything not tagged carselect, and false otherwise. playerSpawnPoints reads this flag
 * to choose a free spawn.
 */
using UnityEngine;

public class ThirdPersonSpawn : MonoBehaviour {

	// Use this for initialization
	void Start () {
		hitState = false;
	}
	public bool hitState;
	RaycastHit hit;
	// Update is called once per frame
	void Update () {
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		Debug.DrawRay(transform.position,fwd,Color.green); 
		if (Physics.Raycast(transform.position,fwd,out hit,10.0f)) {
			// A hit on a carselect-tagged object counts as clear, the same as no hit.
			if (hit.transform.tag != "carselect") {
				hitState = true;
				Debug.Log ("There is something in front of the object!");
			} else {
				hitState = false;
			}
		} else {
			hitState = false;
		}
	}
}
