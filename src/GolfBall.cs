using UnityEngine;

/// <summary>
/// A putted ball; entering the hole's trigger makes the putting Dad cheer.
/// </summary>
public class GolfBall : MonoBehaviour
{
	public DadBehavior DadBehavior;
	public string HoleName = "GolfHole";

	void OnTriggerEnter (Collider col)
	{
		// Dad removes his behaviour once spotted, and then nobody cheers.
		if (col.gameObject.name == HoleName && DadBehavior) {
			DadBehavior.HandleGoodPutt ();
		}
	}
}
