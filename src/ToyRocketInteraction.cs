/*
 * An interaction that launches the object as a physics rocket. It makes the rigidbody
 * non-kinematic, pushes it forward every frame for 3 seconds, and can point the auto camera at a
 * point on it. After WatchTime it returns the camera to the character, runs the follow-on
 * interaction and destroys itself.
 */
using UnityEngine;

public class ToyRocketInteraction : Interaction
{

	public GameObject AutoCamPoint;
	public float WatchTime = 5;

	private float apply_force_timer;

	public override void HandleInteraction ()
	{
		GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
		GetComponent<Rigidbody> ().isKinematic = false;
		// A countdown in seconds that Update consumes. It stays 0 before launch, so Update adds no
		// force.
		apply_force_timer = 3;

		if (AutoCamPoint != null) {
			// Requires scene objects named Multipurpose Camera Rig with an AutoCam and, for
			// EndRocket, CharController.
			GameObject.Find ("Multipurpose Camera Rig").GetComponent<AutoCam> ().SetTarget (AutoCamPoint.transform);
		}

		Invoke ("EndRocket", WatchTime);

		StartAudio ();
	}

	void Update ()
	{
		if (apply_force_timer > 0) {
			GetComponent<Rigidbody> ().AddForce (transform.forward * 100);
			apply_force_timer -= Time.deltaTime;
		}
	}

	void EndRocket ()
	{
		if (AutoCamPoint != null) {
			GameObject.Find ("Multipurpose Camera Rig").GetComponent<AutoCam> ().SetTarget (GameObject.Find ("CharController").transform);
		}

		// The follow-on interaction runs before Destroy, while this object still exists.
		HandleFollowOnInteraction ();

		Destroy (gameObject);
	}
}
