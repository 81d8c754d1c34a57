/*
 * Base for interactions a player can trigger: subclasses implement HandleInteraction. StartAudio
 * plays the configured clip on this object's AudioSource, adding one if absent, and EndAudio stops
 * it and removes the component.
 */
using UnityEngine;

public abstract class NetworkInteraction : MonoBehaviour
{
	public AudioClip InteractionAudio;
	public float AudioVolume = 0.3f;
	public bool LoopAudio;
	private AudioSource audioSource;

	public abstract void HandleInteraction(MultiplayerGame game);

	public void StartAudio()
	{
		if (InteractionAudio != null)
		{
			if (GetComponent<AudioSource>() == null)
			{
				audioSource = gameObject.AddComponent<AudioSource>();
			}
			else
			{
				audioSource = GetComponent<AudioSource>();
			}
			audioSource.loop = LoopAudio;
			audioSource.clip = InteractionAudio;
			audioSource.volume = AudioVolume;
			audioSource.Play();
		}
	}

	public void EndAudio()
	{
		Debug.Log("Interaction EndAudio");

		if (audioSource != null)
		{
			audioSource.Stop();
			// Removes the AudioSource even when StartAudio reused one that was already on the
			// object.
			Destroy(audioSource);
		}
	}
}
