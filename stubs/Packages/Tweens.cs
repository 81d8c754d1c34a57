// Stand-in for the tween packages LeanTween, DOTween (DG.Tweening) and HOTween, which no registry
// serves: tweens that advance each frame on scaled time, apply their value and call their callbacks.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType
{
	notUsed,
	linear,
	easeInQuad,
	easeOutQuad,
	easeInOutQuad,
	easeOutBack
}

public class LTDescr
{
	internal GameObject target;
	internal float time, elapsed, from, to;
	internal Action<float> apply;
	Action<float> onUpdate;
	Action onComplete;
	LeanTweenType ease;

	public LTDescr setOnUpdate (Action<float> onUpdate)
	{
		this.onUpdate = onUpdate;
		return this;
	}

	public LTDescr setOnComplete (Action onComplete)
	{
		this.onComplete = onComplete;
		return this;
	}

	public LTDescr setEase (LeanTweenType easeType)
	{
		ease = easeType;
		return this;
	}

	/// <summary>Moves the tween on by dt seconds; true once it has finished.</summary>
	internal bool Advance (float dt)
	{
		elapsed += dt;
		float p = time <= 0 ? 1 : Math.Min (1, elapsed / time);
		float value = from + (to - from) * Ease (p);
		if (apply != null) {
			apply (value);
		}
		if (onUpdate != null) {
			onUpdate (value);
		}
		if (p >= 1 && onComplete != null) {
			onComplete ();
		}
		return p >= 1;
	}

	float Ease (float p)
	{
		switch (ease) {
		case LeanTweenType.easeInQuad:
			return p * p;
		case LeanTweenType.easeOutQuad:
			return p * (2 - p);
		case LeanTweenType.easeInOutQuad:
			return p < 0.5f ? 2 * p * p : -1 + (4 - 2 * p) * p;
		case LeanTweenType.easeOutBack:
			return 1 + 2.70158f * (p - 1) * (p - 1) * (p - 1) + 1.70158f * (p - 1) * (p - 1);
		default:
			return p;
		}
	}
}

public class LeanTween : MonoBehaviour
{
	static readonly List<LTDescr> tweens = new List<LTDescr> ();

	static LeanTween ()
	{
		// Tweens move on only while the host steps frames, through Ticking, and Reset drops them
		// all; real LeanTween runs them from the Update of a component it adds to the scene.
		Host.Ticking += AdvanceAll;
		Host.Resetting += tweens.Clear;
	}

	static void AdvanceAll (float dt)
	{
		foreach (LTDescr tween in tweens.ToArray ()) {
			if (!tween.target || tween.Advance (dt)) {
				tweens.Remove (tween);
			}
		}
	}

	static LTDescr Add (GameObject gameObject, float time, float from, float to, Action<float> apply)
	{
		var tween = new LTDescr { target = gameObject, time = time, from = from, to = to, apply = apply };
		tweens.Add (tween);
		return tween;
	}

	public static LTDescr value (GameObject gameObject, float from, float to, float time)
	{
		return Add (gameObject, time, from, to, null);
	}

	public static LTDescr moveLocalY (GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		return Add (gameObject, time, t.localPosition.y, to, y => t.localPosition = new Vector3 (t.localPosition.x, y, t.localPosition.z));
	}

	public static LTDescr move (GameObject gameObject, Vector3 to, float time)
	{
		Transform t = gameObject.transform;
		Vector3 from = t.position;
		return Add (gameObject, time, 0, 1, p => t.position = from + (to - from) * p);
	}

	public static LTDescr scale (GameObject gameObject, Vector3 to, float time)
	{
		Transform t = gameObject.transform;
		Vector3 from = t.localScale;
		return Add (gameObject, time, 0, 1, p => t.localScale = from + (to - from) * p);
	}

	/// <summary>Stops every tween on the object where it stands.</summary>
	public static void cancel (GameObject gameObject)
	{
		tweens.RemoveAll (t => t.target == gameObject);
	}
}

namespace DG.Tweening
{
	public delegate void TweenCallback ();

	public class Tweener
	{
		TweenCallback onComplete;

		internal Tweener (LTDescr tween)
		{
			tween.setOnComplete (() => {
				if (onComplete != null) {
					onComplete ();
				}
			});
		}

		public Tweener OnComplete (TweenCallback action)
		{
			onComplete = action;
			return this;
		}
	}

	public static class ShortcutExtensions
	{
		/// <summary>Runs on the LeanTween stand-in; snapping is not done.</summary>
		public static Tweener DOLocalMoveY (this Transform target, float endValue, float duration, bool snapping = false)
		{
			return new Tweener (LeanTween.moveLocalY (target.gameObject, endValue, duration));
		}
	}
}

namespace Holoville.HOTween
{
	/// <summary>Named only in using directives; HOTween's update loop choice.</summary>
	public enum UpdateType
	{
		Update,
		LateUpdate,
		FixedUpdate
	}
}
