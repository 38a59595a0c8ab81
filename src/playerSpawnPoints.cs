/*
 * Picks a spawn point for a car, a bike or a red bike from four candidates each. It uses the
 * hitState flag that a ThirdPersonSpawn on each point sets from its forward raycast. Each method
 * checks points 1 to 4 in order and returns the first whose flag is false. If all four are
 * blocked, it falls back to point 1. Every assigned point must carry a ThirdPersonSpawn component,
 * which is fetched on each query.
 */
using UnityEngine;

public class playerSpawnPoints : MonoBehaviour {

	public GameObject carPoint1;
	public GameObject carPoint2;
	public GameObject carPoint3;
	public GameObject carPoint4;
	public GameObject bikePoint1;
	public GameObject bikePoint2;
	public GameObject bikePoint3;
	public GameObject bikePoint4;
	public GameObject redBikePoint1;
	public GameObject redBikePoint2;
	public GameObject redBikePoint3;
	public GameObject redBikePoint4;


	// Use this for initialization
	void Start (){}
	
	// Update is called once per frame
	void Update () {
	
	}
	public GameObject spawnPointForCar(){
		// Example: if point 1 sees an obstacle and point 2 is clear, point 2 is returned even when
		// 3 and 4 are also clear.
		if (carPoint1.GetComponent<ThirdPersonSpawn> ().hitState == false) {
			return carPoint1;
		} else if (carPoint2.GetComponent<ThirdPersonSpawn> ().hitState == false) {
			return carPoint2;
		} else if (carPoint3.GetComponent<ThirdPersonSpawn> ().hitState == false) {
			return carPoint3;
		} else if (carPoint4.GetComponent<ThirdPersonSpawn> ().hitState == false) {
			return carPoint4;
		} else {
			// Point 1 is returned even though its ray currently reports a hit.
			return carPoint1;
		}
	}
	public GameObject spawnPointForBike(){
		if (bikePoint1.GetComponent<ThirdPersonSpawn> ().hitState == false) {
			return bikePoint1;
		} else if (bikePoint2.GetComponent<ThirdPersonSpawn> ().hitState == false) {
			return bikePoint2;
		} else if (bikePoint3.GetComponent<ThirdPersonSpawn> ().hitState == false) {
			return bikePoint3;
		} else if (bikePoint4.GetComponent<ThirdPersonSpawn> ().hitState == false) {
			return bikePoint4;
		} else {
			return bikePoint1;
		}
	}
	public GameObject spawnPointForBikeRed(){
		if (redBikePoint1.GetComponent<ThirdPersonSpawn> ().hitState == false) {
			return redBikePoint1;
		} else if (redBikePoint2.GetComponent<ThirdPersonSpawn> ().hitState == false) {
			return redBikePoint2;
		} else if (redBikePoint3.GetComponent<ThirdPersonSpawn> ().hitState == false) {
			return redBikePoint3;
		} else if (redBikePoint4.GetComponent<ThirdPersonSpawn> ().hitState == false) {
			return redBikePoint4;
		} else {
			return redBikePoint1;
		}
	}
	
}
