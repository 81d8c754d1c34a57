/*
 * A pickup that, when an object tagged Player enters its trigger, adds one diamond through Game's
 * coin manager and then destroys itself.
 */
using UnityEngine;

public class Diamond : MonoBehaviour
{
		
	// Use this for initialization
	void Start ()
	{
			
	}

	void OnTriggerEnter (Collider col)
	{
		if (col.tag == "Player") {
			print ("Add Diamond");
			if (Game.Instance) {
				Game.Instance.CoinsManager.AddDiamond (transform.position);
			}
			Destroy (gameObject);

		}

	}
}
