/*
 * Keeps the authored scale as the target and shrinks the object to InitialSize at Start. After
 * Delay seconds it tweens back to the target over Time using TweenType.
 */
using UnityEngine;
using Holoville.HOTween;

public class TransformPop : MonoBehaviour {

	public Vector3 InitialSize;
	public float Time;
	public float Delay;
	public LeanTweenType TweenType;

	private Vector3 EndSize;

	// Use this for initialization
	void Start () {
		EndSize = transform.localScale;
		transform.localScale = InitialSize;
		Invoke ("Pop", Delay);
	}
	
	void Pop () {
		LeanTween.scale (gameObject, EndSize, Time).setEase(TweenType);
	}
}
