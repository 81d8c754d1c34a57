using UnityEngine;

/// <summary>
/// Holds one child per emotion above a character; the named one shows and the others hide.
/// </summary>
public class Emoticon : MonoBehaviour
{
	public void ChangeEmotion (string emotion)
	{
		foreach (Transform child in transform) {
			child.gameObject.SetActive (child.name == emotion);
		}
	}
}
