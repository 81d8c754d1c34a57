using UnityEngine;

/// <summary>
/// A short scale pop: the object jumps to BounceScale times its size and shrinks back. A new bounce
/// restarts from the pop.
/// </summary>
public class Bounce : MonoBehaviour
{
	public float BounceScale = 1.3f;
	public float BounceTime = 0.3f;
	private Vector3 restScale;

	void Awake ()
	{
		restScale = transform.localScale;
	}

	public void DoBounce ()
	{
		LeanTween.cancel (gameObject);
		transform.localScale = restScale * BounceScale;
		LeanTween.scale (gameObject, restScale, BounceTime).setEase (LeanTweenType.easeOutQuad);
	}
}
