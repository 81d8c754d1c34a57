/*
 * Handles an interaction by playing audio and reporting an animal-head achievement and analytics
 * event under the object's name, then hides the object, removes its BoxCollider and shows optional
 * particles.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;

public class AnimalFriendUnlockInteraction : Interaction
{
	public GameObject UnlockParticles;

	private void Start()
	{
	}

	public override void HandleInteraction()
	{
		Debug.Log("AnimalFriendUnlockInteraction HandleInteraction");
		this.StartAudio();
		LeaderboardServices.Instance.UnlockAnimalHeadAchievement(this.gameObject.name);
		Analytics.CustomEvent("UnlockAnimalHeadAchievement", new Dictionary<string, object>
		{
			{
				"name",
				this.gameObject.name
			}
		});
		// The object stays active but invisible, and destroying its BoxCollider ends physics
		// contact with it.
		this.GetComponent<Renderer>().enabled = false;
		UnityEngine.Object.Destroy(this.GetComponent<BoxCollider>());
		if (this.UnlockParticles != null)
		{
			this.UnlockParticles.SetActive(true);
		}
	}

	private void Deactive()
	{
		this.gameObject.SetActive(false);
	}
}
