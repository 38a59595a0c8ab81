/*
 * Each frame, sends this object's NavMeshAgent toward the target's current position. Unity's
 * object truth test treats a destroyed target as missing, and with no target the agent keeps its
 * last destination.
 */
using UnityEngine;

public class policeChase : MonoBehaviour {
	public float distanceAway;
	public Transform thisObject;
	public Transform target;

	private UnityEngine.NavMeshAgent navComponent;
	public float deathDistance = 0.5f;

	void Start(){
		navComponent = this.gameObject.GetComponent<UnityEngine.NavMeshAgent>();
	}
	void Update(){
		if (target) {
			navComponent.SetDestination (target.position);
		}else {
			target = null;
		}
	}
}
