using UnityEngine;

/// <summary>
/// Base of the people who react when the pet acts on them; each reaction counts once toward the
/// level score.
/// </summary>
public class PeopleBehavior : Interaction
{
	public void CountBehaviourInteraction ()
	{
		if (Game.Instance) {
			Game.Instance.CountBehaviourInteraction (this);
		}
	}
}
