/*
 * When spotted, the walker stops moving along its spline and drops the lead, and the dog fires its
 * runaway trigger and starts its own move interaction; the walker's tag is then cleared.
 */
using UnityEngine;

public class DogWalkBehavior : PeopleBehavior {

	public GameObject DogLead;
	public SplineAnimator WalkSpline;
	public GameObject Dog;

	// Use this for initialization
	void Start () {
	
	}
	
	// When spotted
	public override void HandleInteraction(){
		CountBehaviourInteraction ();
		Debug.Log ("DogWalkBehavior HandleInteraction");
		WalkSpline.enabled = false;
		DogLead.SetActive (false);
		Dog.GetComponent<Animator> ().SetTrigger ("trigger_runaway");
		Dog.GetComponent<MoveToPointInteraction>().HandleInteraction ();
		gameObject.tag = "Untagged";
	}
}
