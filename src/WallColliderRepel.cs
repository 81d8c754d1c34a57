/*
 * A collider tagged Player gets an impulse of RepelForce opposite its own forward direction,
 * whatever the contact normal, pushing it backwards.
 */
using UnityEngine;

public class WallColliderRepel : MonoBehaviour {


	public float RepelForce = 400;

	// Use this for initialization
	void Start () {
	
	}

	void OnCollisionEnter(Collision collision){
		Debug.Log ("WallRepel");
		if (collision.gameObject.tag == "Player") {
			Debug.Log ("WallRepel Player");
			collision.gameObject.GetComponent<Rigidbody> ().AddForce (-collision.transform.forward*RepelForce, ForceMode.Impulse);
		}
	}
}
