/*
 * An interaction that removes the assigned script component entirely by destroying it.
 */
using UnityEngine;

public class DisableScriptInteraction : Interaction
{

	public MonoBehaviour Script;

	// Use this for initialization
	void Start ()
	{
	}

	public override void HandleInteraction ()
	{
		print ("DisableScriptInteraction");

		Destroy (Script);
	}
}
