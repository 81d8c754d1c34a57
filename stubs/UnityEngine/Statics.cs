// Stand-in for Unity (UnityEngine): the static engine classes. Time, scenes, prefs, logs, random
// numbers, input that a host sets, a ray test against box colliders, and logging in place of the
// services Unity would call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }

		public static float deltaTime { get; private set; }

		public static float unscaledTime { get; private set; }

		public static float fixedDeltaTime { get; set; }

		/// <summary>0 freezes scaled time: Invoke and WaitForSeconds wait, frames still run.</summary>
		public static float timeScale { get; set; }

		internal static void Advance (float seconds)
		{
			unscaledTime += seconds;
			deltaTime = seconds * timeScale;
			time += deltaTime;
		}

		internal static void Reset ()
		{
			time = deltaTime = unscaledTime = 0;
			fixedDeltaTime = 0.02f;
			timeScale = 1;
		}

		static Time ()
		{
			Reset ();
		}
	}

	public enum LogType
	{
		Error,
		Warning,
		Log
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Write (message, LogType.Log);
		}

		public static void LogWarning (object message)
		{
			Write (message, LogType.Warning);
		}

		public static void LogError (object message)
		{
			Write (message, LogType.Error);
		}

		static void Write (object message, LogType type)
		{
			string text = message == null ? "Null" : message.ToString ();
			Console.WriteLine (type == LogType.Log ? text : type + ": " + text);
			Application.Raise (text, type);
		}
	}

	public static class Application
	{
		public delegate void LogCallback (string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceived;

		public static string loadedLevelName { get; internal set; } = string.Empty;

		/// <summary>Replaces the scene at the start of the next frame.</summary>
		public static void LoadLevel (string name)
		{
			Host.QueueLoad (name, 0.9f);
		}

		/// <summary>Progress rises over three frames; the scene is then replaced and the operation done.</summary>
		public static AsyncOperation LoadLevelAsync (string levelName)
		{
			return Host.QueueLoad (levelName, 0);
		}

		public static void OpenURL (string url)
		{
			Debug.Log ("OpenURL " + url);
		}

		internal static void Raise (string text, LogType type)
		{
			if (logMessageReceived != null) {
				logMessageReceived (text, string.Empty, type);
			}
		}

		internal static void Reset ()
		{
			logMessageReceived = null;
			loadedLevelName = string.Empty;
		}
	}

	/// <summary>Kept in memory; a missing key gives the caller's default.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();

		static T Get<T> (string key, T defaultValue)
		{
			object value;
			return prefs.TryGetValue (key, out value) && value is T ? (T)value : defaultValue;
		}

		public static int GetInt (string key, int defaultValue)
		{
			return Get (key, defaultValue);
		}

		public static float GetFloat (string key, float defaultValue)
		{
			return Get (key, defaultValue);
		}

		public static string GetString (string key, string defaultValue)
		{
			return Get (key, defaultValue);
		}

		public static void SetInt (string key, int value)
		{
			prefs [key] = value;
		}

		public static void SetFloat (string key, float value)
		{
			prefs [key] = value;
		}

		public static void SetString (string key, string value)
		{
			prefs [key] = value;
		}

		public static bool HasKey (string key)
		{
			return prefs.ContainsKey (key);
		}

		public static void DeleteAll ()
		{
			prefs.Clear ();
		}

		public static void Save ()
		{
		}
	}

	public static class Resources
	{
		/// <summary>The asset a host registered under that path, else a blank placeholder named after the path's last part.</summary>
		public static Object Load (string path, Type systemTypeInstance)
		{
			Object asset;
			if (Host.Assets.TryGetValue (path, out asset)) {
				return asset;
			}
			return Host.Prefab (new GameObject (path.Split ('/').Last ()));
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random (0);

		public static void InitState (int seed)
		{
			random = new System.Random (seed);
		}

		/// <summary>Excludes max, as Unity's int overload does.</summary>
		public static int Range (int min, int max)
		{
			return max <= min ? min : random.Next (min, max);
		}

		/// <summary>Includes max, as Unity's float overload does.</summary>
		public static float Range (float min, float max)
		{
			return min + (max - min) * random.Next (0, 1000001) / 1000000f;
		}

		/// <summary>A fully saturated, bright colour of random hue.</summary>
		public static Color ColorHSV ()
		{
			float h = Range (0f, 6f);
			float x = 1 - Math.Abs (h % 2 - 1);
			float[] rgb = h < 1 ? new[] { 1, x, 0 } : h < 2 ? new[] { x, 1, 0 } : h < 3 ? new[] { 0, 1, x } : h < 4 ? new[] { 0, x, 1 } : h < 5 ? new[] { x, 0, 1 } : new[] { 1, 0, x };
			return new Color (rgb [0], rgb [1], rgb [2], 1);
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180);
		public const float Rad2Deg = (float)(180 / Math.PI);

		public static int Min (int a, int b)
		{
			return Math.Min (a, b);
		}

		public static float Sqrt (float f)
		{
			return (float)Math.Sqrt (f);
		}

		public static int CeilToInt (float f)
		{
			return (int)Math.Ceiling (f);
		}
	}

	/// <summary>Input a host sets for the next frame (Host.Click, Host.PressKey).</summary>
	public static class Input
	{
		internal static readonly HashSet<string> keysDown = new HashSet<string> ();
		internal static bool mouseDown;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKeyDown (string name)
		{
			return keysDown.Contains (name);
		}

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && mouseDown;
		}

		internal static void Clear ()
		{
			keysDown.Clear ();
			mouseDown = false;
		}
	}

	public struct RaycastHit
	{
		public Transform transform { get; internal set; }

		public float distance { get; internal set; }
	}

	public static class Physics
	{
		/// <summary>The nearest enabled BoxCollider of an active object that the ray enters (axis-aligned at its position plus center).</summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider> ()) {
				if (!box.enabled) {
					continue;
				}
				Vector3 min = box.transform.position + box.center - box.size * 0.5f, max = min + box.size;
				float near = 0, far = float.PositiveInfinity;
				for (int axis = 0; axis < 3 && near <= far; axis++) {
					float o = ray.origin [axis], d = ray.direction [axis];
					if (Math.Abs (d) < 1e-9f) {
						if (o < min [axis] || o > max [axis]) {
							near = float.PositiveInfinity;
						}
						continue;
					}
					float t1 = (min [axis] - o) / d, t2 = (max [axis] - o) / d;
					near = Math.Max (near, Math.Min (t1, t2));
					far = Math.Min (far, Math.Max (t1, t2));
				}
				if (near <= far && near < hitInfo.distance) {
					hitInfo = new RaycastHit { transform = box.transform, distance = near };
				}
			}
			return hitInfo.transform != null;
		}
	}

	public static class RenderSettings
	{
		public static Color ambientLight { get; set; }
	}

	public static class Social
	{
		public static void ShowLeaderboardUI ()
		{
			Debug.Log ("Social.ShowLeaderboardUI");
		}
	}
}

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent (string customEventName, IDictionary<string, object> eventData)
		{
			Debug.Log (string.Format ("Analytics {0}: {1}", customEventName, string.Join (", ", eventData.Select (e => e.Key + "=" + e.Value))));
		}
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Named only in a using directive; Unity's scene handle.</summary>
	public struct Scene
	{
	}
}

namespace UnityEngine.SocialPlatforms
{
	/// <summary>Named only in a using directive; Unity's leaderboard time range.</summary>
	public enum TimeScope
	{
		Today,
		Week,
		AllTime
	}
}
