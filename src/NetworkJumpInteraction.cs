/*
 * A jump interaction: HandleInteraction makes the given game's controller jump and starts the
 * inherited interaction audio, and OnTriggerEnter feeds colliders into scoring and jumping.
 */
using UnityEngine;

public class NetworkJumpInteraction : NetworkInteraction
{
    public AudioClip JumpAudio;
	private RigidbodyFPSController controller;

    public override void HandleInteraction(MultiplayerGame game)
    {
        game.Controller.Jump();
        StartAudio();
    }

	private void OnTriggerEnter(Collider col)
	{
		// The trigger awards score; the local player's own pet also jumps, with the pad's audio.
		if (col.tag == "Player" || col.tag == "DriveToObject" || col.tag == "CollideObject")
		{
			// Scoring needs a NetworkItemInteract on this object and a MultiplayerGame on the
			// collider; other tagged colliders only pass through.
			if (GetComponent<NetworkItemInteract>() != null && col.GetComponent<MultiplayerGame>() != null)
			{
				GetComponent<NetworkItemInteract>().HandleInteractionScore(col.GetComponent<MultiplayerGame>());
			}
		}
		// Scoring for the local player runs first, then the jump; remote players' copies neither
		// jump nor play audio here.
		if (col.tag == "Player" && col.GetComponent<MultiplayerGame>().PhotonView.isMine)
		{
			HandleInteraction(col.GetComponent<MultiplayerGame>());
		}
	}
}
