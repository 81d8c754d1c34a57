/*
 * Moves the object up and down forever with DOTween, swinging between points above and below its
 * starting local height.
 */
using UnityEngine;
using DG.Tweening;

public class BounceUpDown : MonoBehaviour
{
		
	public float Duration = 1f;
	public float BounceDistance = 10f;
	private float startY;
	// Use this for initialization
	void Start ()
	{
		startY = transform.localPosition.y;
		HandleBounce(true);
	}


	void HandleBounce(bool up){
		// Each leg targets an absolute height from startY, and its completion callback starts the
		// opposite leg. With BounceDistance 10 and startY 0, the object goes 0→10, then 10→-10,
		// then -10→10.
		transform.DOLocalMoveY (startY + (up ? BounceDistance : -BounceDistance), Duration, false).OnComplete (()=>{
			HandleBounce(!up);
		});

	}
}
