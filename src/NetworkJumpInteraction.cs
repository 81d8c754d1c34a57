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
		// The trigger only awards score. Jump and audio run only through HandleInteraction.
		if (col.tag == "Player" || col.tag == "DriveToObject" || col.tag == "CollideObject")
		{
			if (GetComponent<NetworkItemInteract>() != null)
			{
				GetComponent<NetworkItemInteract>().HandleInteractionScore(col.GetComponent<MultiplayerGame>());
			}
		}
	}
}
