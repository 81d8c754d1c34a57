/*
 * Once at start, gives the idle animation clip a random playback speed, picking the clip by scene
 * name.
 */
using UnityEngine;

public class AnimSpeed : MonoBehaviour
{

	void Start ()
	{
		if (Application.loadedLevelName.Contains ("Dog")) {
			this.GetComponent<Animation> ()["B_idle"].speed = Random.Range(0.5f, 1.2f);
		} else {
			this.GetComponent<Animation> ()["B_idle_loop"].speed = Random.Range(0.5f, 1.2f);
		}

	}
}
