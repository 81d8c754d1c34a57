/*
 * An interaction that waits StartDelay seconds, plays its audio and enables a dream distortion
 * camera filter, then disables the filter EndDelay seconds later.
 */
using UnityEngine;

public class CoffeeInteraction : Interaction
{

	public CameraFilterPack_Distortion_Dream2 CameraFilter;
	public float StartDelay = 1f;
	public float EndDelay = 5f;

	// Use this for initialization
	void Start ()
	{
	}

	public override void HandleInteraction ()
	{
		Debug.Log ("CoffeeInteraction HandleInteraction");
		
		// Invoke finds methods by name, so renaming StartFilter or StopFilter breaks the chain
		// without a compile error.
		Invoke ("StartFilter", StartDelay);
	}

	void StartFilter ()
	{
		StartAudio ();
		CameraFilter.enabled = true;
		Invoke ("StopFilter", EndDelay);
	}

	void StopFilter ()
	{
		CameraFilter.enabled = false;
	}
}
