/*
 * While enabled, runs a repeating putting loop. Each round resets the dad's position, spawns a
 * golf ball linked back to this component, triggers the putt animation, pushes the ball, then
 * waits before starting the next round. An interaction sets StopPutting, hides the club and
 * removes this component, and disabling stops all coroutines.
 */
using UnityEngine;
using System.Collections;

public class DadBehavior : PeopleBehavior {

	public GameObject GolfBallPrefab;
	public GameObject RoomObject;
	public GameObject GolfClub;
	public GameObject BallStartPoint;



	enum DadActivity{Putting}
	private DadActivity currentActivity;
	private GameObject currentGolfBall;
	private bool StopPutting;
	private float timeToNextPut = 10f;
	private float puttStrength = 2000f;

	private Vector3 startPos;

	void Start () {
		
	}

	void OnEnable () {
		GolfClub.SetActive (true);
		System.Array activities = System.Enum.GetValues(typeof(DadActivity));
		currentActivity = (DadActivity)activities.GetValue(Random.Range(0,activities.Length));

		// The start position is captured on the first enable and reused, so each round returns to
		// that spot.
		if (startPos == Vector3.zero) {
			startPos = transform.localPosition;
		}
		if (currentActivity == DadActivity.Putting) {
			StartCoroutine (HandleGolf ());
		}
		
	}

	IEnumerator HandleGolf(){
		if (currentActivity == DadActivity.Putting) {
			transform.localPosition = startPos;
			currentGolfBall = Instantiate (GolfBallPrefab);
			currentGolfBall.transform.parent = RoomObject.transform;
			currentGolfBall.transform.position = BallStartPoint.transform.position;
			currentGolfBall.GetComponent<GolfBall> ().DadBehavior = this;
			currentGolfBall.GetComponent<EmotionTrigger> ().CharactersToEmote [0] = this.gameObject;
			yield return new WaitForSeconds (1f);
			GetComponent<Animator> ().SetTrigger ("putter_trigger");
			yield return new WaitForSeconds (1f);
			// About one putt in four goes straight left at puttStrength. The rest add a sideways z
			// of up to ±0.1: for example, 0.05 gives a force of (-2000, 0, 100).
			if(Random.Range(0f,1f)>0.75f){
				if(currentGolfBall != null){
					currentGolfBall.GetComponent<Rigidbody>().AddForce(Vector3.left*puttStrength);
				}
			}else{
				if(currentGolfBall != null){
					currentGolfBall.GetComponent<Rigidbody>().AddForce((Vector3.left+new Vector3(0f,0f,Random.Range(-0.1f,0.1f)))*puttStrength);
				}
			}

			// A full round lasts about 12 seconds: 1 + 1 + a timeToNextPut of 10.
			yield return new WaitForSeconds (timeToNextPut);
			if(!StopPutting){
				StartCoroutine(HandleGolf());
			}

		}
	}

	public void HandleGoodPutt (){
		Debug.Log ("HandleGoodPutt");
		GetComponent<Animator> ().SetTrigger ("cheer_trigger");
	}

	// When spotted
	public override void HandleInteraction(){
		CountBehaviourInteraction ();
		Debug.Log ("DadBehavior HandleInteraction");
		if (currentActivity == DadActivity.Putting) {
			StopPutting = true;
			GolfClub.SetActive (false);
		}
		StopCoroutine(HandleGolf());
		Destroy (this);
	}

	void OnDisable(){
		StopAllCoroutines();
	}
}
