using UnityEngine;

/// <summary>
/// Base of the object interactions the pet triggers with the action button; the single-player twin
/// of NetworkInteraction. A follow-on interaction, when set, runs after this one.
/// </summary>
public class Interaction : MonoBehaviour
{
	public AudioClip InteractionAudio;
	public float AudioVolume = 0.3f;
	public bool LoopAudio;
	public Interaction FollowOnInteraction;
	private AudioSource audioSource;

	/// <summary>
	/// A plain interactive object plays its sound and hands on to its follow-on.
	/// </summary>
	public virtual void HandleInteraction ()
	{
		StartAudio ();
		HandleFollowOnInteraction ();
	}

	public void HandleFollowOnInteraction ()
	{
		if (FollowOnInteraction != null) {
			FollowOnInteraction.HandleInteraction ();
		}
	}

	/// <summary>
	/// Reuses an existing AudioSource, adding one only when none exists.
	/// </summary>
	public void StartAudio ()
	{
		if (InteractionAudio != null) {
			if (GetComponent<AudioSource> () == null) {
				audioSource = gameObject.AddComponent<AudioSource> ();
			} else {
				audioSource = GetComponent<AudioSource> ();
			}
			audioSource.loop = LoopAudio;
			audioSource.clip = InteractionAudio;
			audioSource.volume = AudioVolume;
			audioSource.Play ();
		}
	}

	public void EndAudio ()
	{
		if (audioSource != null) {
			audioSource.Stop ();
			Destroy (audioSource);
		}
	}
}
