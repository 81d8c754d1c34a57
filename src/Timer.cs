using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The time trial countdown, shown as m:ss on its Text; at zero it ends the time trial once.
/// </summary>
public class Timer : MonoBehaviour
{
	public float Seconds = 60f;
	private float timeLeft;
	private bool running;

	public void StartTimer ()
	{
		timeLeft = Seconds;
		running = true;
		ShowTime ();
	}

	void Update ()
	{
		if (!running) {
			return;
		}
		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0) {
			timeLeft = 0;
			running = false;
			ShowTime ();
			Game.Instance.StopTimeTrial ();
			return;
		}
		ShowTime ();
	}

	void ShowTime ()
	{
		// Whole seconds are rounded up, so 59.2 seconds left shows "1:00" and zero shows "0:00".
		System.TimeSpan t = new System.TimeSpan (0, 0, Mathf.CeilToInt (timeLeft));
		GetComponent<Text> ().text = string.Format ("{0}:{1}", t.Minutes, t.Seconds.ToString ("D2"));
	}
}
