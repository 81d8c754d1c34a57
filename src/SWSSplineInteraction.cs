/// <summary>
/// A ride along a waypoint path; InteractTime is how many seconds the controls stay hidden.
/// </summary>
public class SWSSplineInteraction : Interaction
{
	public float InteractTime = 15f;
}
