using UnityEngine;

/// <summary>
/// Scores an item the first time the pet acts on it; the single-player twin of NetworkItemInteract.
/// </summary>
public class ItemInteract : MonoBehaviour
{
	public string ItemName;
	public int CollisionScore = 10;
	public string InteractionGroup;
	private bool Interacted;

	public void HandleInteractionScore ()
	{
		if (Interacted) {
			return;
		}

		Interacted = true;
		Game.Instance.ShowScore (ItemName, CollisionScore);
		Game.Instance.CountItemInteraction (this);
		if (GetComponent<AchievementHandler> () != null) {
			GetComponent<AchievementHandler> ().HandleAchivement ();
		}
	}
}
