/*
 * Each physics step turns the arrow to face Waypoint when one is set; SetActive shows or hides the
 * whole object.
 */
using UnityEngine;

public class WaypointArrow : MonoBehaviour {

	public Transform Waypoint;
	public float MinDistanceArrow = 20f;

	void Start () {
	
	}
	
	void FixedUpdate () {
		if (Waypoint != null) {
			transform.LookAt (Waypoint);
		}
	}

	public void SetActive(bool active){
		gameObject.SetActive (active);
	}

}
