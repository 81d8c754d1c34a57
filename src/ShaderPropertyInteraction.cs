/*
 * An interaction that sets a material float to PropertyFrom at start. When triggered, it plays its
 * audio and tweens that float to PropertyTo over Time seconds with LeanTween.
 */
using UnityEngine;

public class ShaderPropertyInteraction : Interaction
{

	public Material ShaderMaterial;
	public string ShaderPropertyName;
	public float PropertyFrom = 0;
	public float PropertyTo = 1;
	public float Time = 1;

	// Use this for initialization
	void Start ()
	{
		ShaderMaterial.SetFloat (ShaderPropertyName, PropertyFrom);
	}

	public override void HandleInteraction ()
	{

		StartAudio ();

		LeanTween.value (gameObject, PropertyFrom, PropertyTo, Time).setOnUpdate (delegate(float value) {
			ShaderMaterial.SetFloat (ShaderPropertyName, value);
		});

		// The follow-on interaction starts immediately, not when the tween finishes.
		HandleFollowOnInteraction ();

	}
}
