using UnityEngine;

/// <summary>
/// Moves this object to TargetPoint over MoveTime seconds, e.g. a dog running away.
/// </summary>
public class MoveToPointInteraction : Interaction
{
	public Transform TargetPoint;
	public float MoveTime = 3f;

	public override void HandleInteraction ()
	{
		StartAudio ();
		LeanTween.move (gameObject, TargetPoint.position, MoveTime).setOnComplete (HandleFollowOnInteraction);
	}
}
