/// <summary>
/// An object the pet rides; InteractTime is how many seconds the controls stay hidden.
/// </summary>
public class RideObjectInteraction : Interaction
{
	public float InteractTime = 15f;
}
