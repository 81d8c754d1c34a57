/*
 * An interaction that writes NewText into whichever of a UI Text and a TextMeshPro is assigned,
 * then passes on to the follow-on interaction.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ChangeTextInteraction : Interaction
{

	public Text TextToChange;
	public TextMeshPro TextMeshText;
	public string NewText;


	// Use this for initialization
	void Start ()
	{
	}

	public override void HandleInteraction ()
	{
		if (TextToChange != null) {
			TextToChange.text = NewText;
		}

		if (TextMeshText != null) {
			TextMeshText.text = NewText;
		}

		HandleFollowOnInteraction ();
	}
}
