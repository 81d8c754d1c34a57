using UnityEngine;

public class CatSoundEffects : MonoBehaviour
{
	public AudioClip[] CatNoises;

	public void PlayCatNoiseOnce ()
	{
		// The upper bound of the int Random.Range is exclusive, so every clip can be picked.
		GetComponent<AudioSource> ().PlayOneShot (CatNoises [Random.Range (0, CatNoises.Length)]);
	}
}
