/// <summary>
/// An object the pet climbs; HandleObjectAction hides the controls for Speed seconds.
/// </summary>
public class ClimbObjectInteraction : Interaction
{
	public float Speed = 10f;
}
