using UnityEngine;

/// <summary>
/// Plays the jump and the punch on every copy of the player, setting the Animator as
/// JoystickEventMecanim does.
/// </summary>
public class PhotonNetworkJoystick : MonoBehaviour
{
	public void NetworkJump ()
	{
		GetComponent<PhotonView> ().RPC ("PlayJump", PhotonTargets.All);
	}

	public void HitWithPaw ()
	{
		GetComponent<PhotonView> ().RPC ("PlayPunch", PhotonTargets.All);
	}

	[PunRPC]
	void PlayJump ()
	{
		if (GetComponentInChildren<Animator> () != null) {
			GetComponentInChildren<Animator> ().SetBool ("jumping", true);
		}
	}

	[PunRPC]
	void PlayPunch ()
	{
		if (GetComponentInChildren<Animator> () != null) {
			GetComponentInChildren<Animator> ().SetTrigger ("trigger_punch");
		}
	}
}
