/*
 * After a two-second grace period from Start, the first collision with an object tagged
 * CollisionTag (compared case-insensitively) explodes this object through the ExplodeHandler's
 * exploder and fires its EmotionTrigger if present.
 */
using UnityEngine;

public class ExplodeCollide : MonoBehaviour {

	private Exploder.ExploderObject Exploder;
	public string CollisionTag = "Floor";
	private bool Collided;
	private bool Started;
	private float timeUntilStarted = 2f;

	// this function is called at load
	void Start () {
		Exploder = GameObject.Find ("ExplodeHandler").GetComponent<Exploder.ExploderObject> ();
		Invoke ("MakeBreakable", timeUntilStarted);
	}

	void MakeBreakable(){
		Started = true;
	}

	void OnCollisionEnter (Collision collision) {
		if (Started && !Collided && collision.gameObject.tag.ToLower() == CollisionTag.ToLower()) {
			Exploder.ExplodeObject (this.gameObject);
			if (this.GetComponent<EmotionTrigger>() != null) {
				this.GetComponent<EmotionTrigger> ().Emote ();
			}
			// Collided keeps later hits from exploding the object again.
			Collided = true;
		}
	}


}
