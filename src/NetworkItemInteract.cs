/*
 * Gives an item's score to a player's game at most once per item instance, and only when that game
 * belongs to the local player.
 */
using UnityEngine;

public class NetworkItemInteract : MonoBehaviour
{
	public string ItemName;
	public int CollisionScore;
	public string InteractionGroup;
	private bool Interacted;

	public void HandleInteractionScore(MultiplayerGame multiplayerGame)
	{
		if (Interacted)
		{
			return;
		}

		// Calls with a remote player's game leave Interacted false, so the item can still score
		// locally later.
		if (multiplayerGame.PhotonView.isMine)
		{
			multiplayerGame.ShowScore(ItemName, CollisionScore);
			Interacted = true;
			if (GetComponent<AchievementHandler>() != null)
			{
				GetComponent<AchievementHandler>().HandleAchivement();
			}
		}
	}
}
