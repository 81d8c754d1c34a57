using UnityEngine;

/// <summary>
/// Shows Emotion above each character in CharactersToEmote; one slot is ready for DadBehavior.
/// </summary>
public class EmotionTrigger : MonoBehaviour
{
	public GameObject[] CharactersToEmote = new GameObject[1];
	public string Emotion = "Surprised";

	public void Emote ()
	{
		foreach (GameObject character in CharactersToEmote) {
			if (character != null && character.GetComponentInChildren<Emoticon> () != null) {
				character.GetComponentInChildren<Emoticon> ().ChangeEmotion (Emotion);
			}
		}
	}
}
