/*
 * On each enable, picks one of two activities at random and shows only that activity's props while
 * firing its animator trigger. A later interaction hides the prop of whichever activity was
 * picked.
 */
using UnityEngine;

public class BoyBehavior : PeopleBehavior {

	public GameObject RemoteControl;
	public GameObject Book;
	public GameObject Tank;

	public Transform Chair;
	public Vector3 ChairPosition;
	public Vector3 ChainAngles;

	enum BoyActivity{RemoteControlTank, ReadingBook}
	private BoyActivity currentActivity;
	void OnEnable(){
		System.Array activities = System.Enum.GetValues(typeof(BoyActivity));
		// Random.Range with ints excludes the upper bound, so with two enum values the index is 0
		// or 1 with equal odds.
		currentActivity = (BoyActivity)activities.GetValue(Random.Range(0,activities.Length));
		Debug.Log (currentActivity);

		if(currentActivity == BoyActivity.RemoteControlTank){
			RemoteControl.SetActive (true);
			Tank.SetActive (true);
			Book.SetActive (false);
			GetComponent<Animator>().SetTrigger("rc_trigger");
			Tank.GetComponent<SplineAnimator>().enabled = true;
		}else if(currentActivity == BoyActivity.ReadingBook){
			Tank.SetActive (false);
			Book.SetActive (true);
			RemoteControl.SetActive (false);
			// Only the reading activity moves the chair: ChairPosition is applied locally but
			// ChainAngles in world space.
			Chair.localPosition = ChairPosition;
			Chair.eulerAngles = ChainAngles;
			GetComponent<Animator>().SetTrigger("read_trigger");
		}
	}

	public override void HandleInteraction(){
		CountBehaviourInteraction ();
		Debug.Log ("BoyBehavior HandleInteraction");
		if (currentActivity == BoyActivity.RemoteControlTank) {
			RemoteControl.SetActive (false);
			Tank.GetComponent<SplineAnimator> ().enabled = false;
		}else if(currentActivity == BoyActivity.ReadingBook){
			Book.SetActive (false);
		}
	}
}
