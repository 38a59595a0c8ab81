using UnityEngine;

public class RotateCars : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Scaling by deltaTime gives 90 degrees per second about Y, whatever the frame rate.
		this.gameObject.transform.Rotate(new Vector3(0,90 * Time.deltaTime,0));
	}
}
