/*
 * An interaction is counted, then the object drops to height zero while keeping its x and z.
 */
using UnityEngine;
using Holoville.HOTween;

public class BoyClassroomBehavior : PeopleBehavior {

	public override void HandleInteraction(){
		CountBehaviourInteraction ();
		Debug.Log ("BoyClassroomBehavior HandleInteraction");
		transform.position = new Vector3 (transform.position.x, 0f, transform.position.z);
	}
}
