// Stand-in for Unity (UnityEngine): the player loop. Unity's player is not here, so a host (the
// example or a test) builds scenes and drives frames through this one static entry point.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		static readonly List<GameObject> scene = new List<GameObject> ();
		static readonly List<Object> toDestroy = new List<Object> ();
		static readonly List<Invocation> invokes = new List<Invocation> ();
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly List<AsyncOperation> loads = new List<AsyncOperation> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		static float fixedTime;
		static int frame;

		/// <summary>Builders of the scenes a host registers by name; a scene without one loads empty.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action> ();

		/// <summary>Assets Resources.Load returns, by path.</summary>
		public static readonly Dictionary<string, Object> Assets = new Dictionary<string, Object> ();

		/// <summary>Runs each frame after coroutines with the scaled delta time (tweens use it).</summary>
		internal static event Action<float> Ticking;

		/// <summary>Lets each stand-in clear its own state on Reset.</summary>
		internal static event Action Resetting;

		/// <summary>Destroys every object and clears time, prefs, input, logs and the stand-ins' state.</summary>
		public static void Reset ()
		{
			DestroyScene ();
			toDestroy.Clear ();
			invokes.Clear ();
			coroutines.Clear ();
			loads.Clear ();
			Scenes.Clear ();
			Assets.Clear ();
			Time.Reset ();
			fixedTime = 0;
			PlayerPrefs.DeleteAll ();
			Application.Reset ();
			Input.Clear ();
			RenderSettings.ambientLight = new Color (0.2f, 0.2f, 0.2f, 1);
			// Seeded to the same value on each Reset, so random draws repeat from run to run;
			// Unity seeds Random differently at each start.
			Random.InitState (0);
			if (Resetting != null) {
				Resetting ();
			}
		}

		/// <summary>Marks an object and its children as a prefab: outside the scene, never started, copied by Instantiate.</summary>
		public static GameObject Prefab (GameObject g)
		{
			g.isPrefab = true;
			scene.Remove (g);
			RefreshTree (g);
			foreach (Transform child in g.transform.children) {
				Prefab (child.gameObject);
			}
			return g;
		}

		/// <summary>Replaces the scene now with the one registered under that name.</summary>
		public static void Load (string sceneName)
		{
			// The old scene goes and the new one is built at once, in the middle of whatever frame
			// calls this; Unity's synchronous scene load finishes only in the next frame.
			DestroyScene ();
			Application.loadedLevelName = sceneName;
			Action build;
			if (Scenes.TryGetValue (sceneName, out build)) {
				build ();
			}
		}

		/// <summary>Destroys every scene object now, with those made while others are destroyed (OnDisable, OnDestroy).</summary>
		static void DestroyScene ()
		{
			while (scene.Count > 0) {
				foreach (GameObject g in scene.ToArray ()) {
					DestroyNow (g);
				}
			}
		}

		/// <summary>Presses the mouse button at a screen position for the next frame.</summary>
		public static void Click (Vector3 screenPosition)
		{
			Input.mousePosition = screenPosition;
			Input.mouseDown = true;
		}

		/// <summary>Holds a key down for the next frame.</summary>
		public static void PressKey (string key)
		{
			Input.keysDown.Add (key);
		}

		/// <summary>Runs frames of the given length until that many unscaled seconds have passed.</summary>
		public static void Run (float seconds, float frameSeconds = 1f / 60)
		{
			for (float t = 0; t < seconds - 1e-4f; t += frameSeconds) {
				Step (frameSeconds);
			}
		}

		/// <summary>One frame: scene loads, Start, FixedUpdate, Update, invokes, coroutines, tweens, LateUpdate, then destroys.</summary>
		public static void Step (float seconds = 1f / 60)
		{
			frame++;
			Time.Advance (seconds);
			foreach (AsyncOperation load in loads.ToArray ()) {
				// Progress is faked: it rises by 0.3 a frame up to 0.9, and the scene loads on the
				// frame after it reaches 0.9, so from 0 it reads 0.3, 0.6, 0.9 and loads on the
				// fourth Step; in Unity it follows real loading work.
				if (load.progress < 0.9f) {
					load.progress = Math.Min (0.9f, load.progress + 0.3f);
				} else {
					loads.Remove (load);
					Load (load.sceneName);
					load.progress = 1;
					load.isDone = true;
				}
			}
			Broadcast ("Start");
			// Every fixed step the scaled time owes is run in this frame, with no cap such as
			// Unity's maximum allowed timestep: a 1-second Step with a 0.02 fixedDeltaTime gives
			// 50 FixedUpdate calls.
			for (fixedTime += Time.deltaTime; fixedTime >= Time.fixedDeltaTime; fixedTime -= Time.fixedDeltaTime) {
				Broadcast ("FixedUpdate");
			}
			Broadcast ("Update");
			foreach (Invocation invocation in invokes.ToArray ()) {
				if (invocation.due <= Time.time && invokes.Remove (invocation)) {
					if (invocation.owner && invocation.owner.gameObject.activeInHierarchy) {
						Call (invocation.owner, invocation.method);
					}
				}
			}
			foreach (Coroutine c in coroutines.ToArray ()) {
				if (!c.owner || !c.owner.gameObject.activeInHierarchy) {
					c.done = true;
				} else if (!c.done && c.frame < frame && c.Ready ()) {
					Advance (c);
				}
			}
			coroutines.RemoveAll (c => c.done);
			if (Ticking != null) {
				Ticking (Time.deltaTime);
			}
			Broadcast ("LateUpdate");
			Input.Clear ();
			while (toDestroy.Count > 0) {
				Object[] batch = toDestroy.ToArray ();
				toDestroy.Clear ();
				foreach (Object o in batch) {
					DestroyNow (o);
				}
			}
		}

		/// <summary>Calls a message on every live MonoBehaviour of the active scene (Update, or a PUN callback).</summary>
		internal static void Broadcast (string message, params object[] args)
		{
			foreach (GameObject g in ActiveObjects ().ToArray ()) {
				foreach (Component c in g.components.ToArray ()) {
					var b = c as MonoBehaviour;
					if (b == null || !b.live || !g.activeInHierarchy) {
						continue;
					}
					if (message == "Start") {
						if (b.started) {
							continue;
						}
						b.started = true;
					} else if (!b.started && message.EndsWith ("Update")) {
						continue;
					}
					Call (b, message, args);
				}
			}
		}

		internal static IEnumerable<GameObject> ActiveObjects ()
		{
			return scene.Where (g => g.activeInHierarchy);
		}

		internal static void AddToScene (GameObject g)
		{
			scene.Add (g);
		}

		internal static MethodInfo Method (Type type, string name)
		{
			MethodInfo m;
			if (!methods.TryGetValue ((type, name), out m)) {
				for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
					m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault (x => x.Name == name);
				}
				methods [(type, name)] = m;
			}
			return m;
		}

		/// <summary>Calls the method by name, passing the arguments it takes; an exception it throws is rethrown as it was.</summary>
		internal static void Call (Component c, string name, params object[] args)
		{
			Invoke (c, Method (c.GetType (), name), args);
		}

		internal static void Invoke (Component c, MethodInfo m, object[] args)
		{
			if (m == null) {
				return;
			}
			ParameterInfo[] ps = m.GetParameters ();
			object[] passed = ps.Select ((p, i) => args != null && i < args.Length ? args [i] : p.DefaultValue).ToArray ();
			// A script's exception leaves Step or Broadcast at once, so the rest of that frame
			// does not run; Unity logs the exception and carries on with the other scripts.
			try {
				m.Invoke (c, passed);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
		}

		internal static void Refresh (Behaviour b)
		{
			if (b.destroyed || b.owner.isPrefab) {
				return;
			}
			if (b.owner.activeInHierarchy && !b.awoken) {
				b.awoken = true;
				Message (b, "Awake");
			}
			bool live = b.enabled && b.owner.activeInHierarchy;
			if (live && !b.live) {
				b.live = true;
				Message (b, "OnEnable");
			} else if (!live && b.live) {
				b.live = false;
				Message (b, "OnDisable");
			}
		}

		static void Message (Behaviour b, string name)
		{
			if (b is MonoBehaviour) {
				Call (b, name);
			}
		}

		internal static void RefreshTree (GameObject g)
		{
			bool active = g.activeInHierarchy;
			if (active == g.wasActive) {
				return;
			}
			g.wasActive = active;
			foreach (Component c in g.components.ToArray ()) {
				if (c is Behaviour) {
					Refresh ((Behaviour)c);
				}
			}
			foreach (Transform child in g.transform.children.ToArray ()) {
				RefreshTree (child.gameObject);
			}
		}

		internal static void Destroy (Object o)
		{
			if (o) {
				toDestroy.Add (o);
			}
		}

		static void DestroyNow (Object o)
		{
			if (o.destroyed) {
				return;
			}
			var g = o as GameObject;
			var c = o as Component;
			if (g != null) {
				foreach (Transform child in g.transform.children.ToArray ()) {
					DestroyNow (child.gameObject);
				}
				foreach (Component k in g.components.ToArray ()) {
					DestroyNow (k);
				}
				g.transform.parent = null;
				scene.Remove (g);
			} else if (c is Behaviour) {
				var b = (Behaviour)c;
				if (b.live) {
					b.live = false;
					Message (b, "OnDisable");
				}
				if (b.awoken) {
					Message (b, "OnDestroy");
				}
			}
			if (c != null && !(c is Transform)) {
				c.owner.components.Remove (c);
			}
			o.destroyed = true;
		}

		/// <summary>A deep copy of the object and its children with their components' field values; references into the original point at the copy.</summary>
		internal static Object Instantiate (Object original, Transform parent)
		{
			var component = original as Component;
			GameObject source = component != null ? component.gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object> ();
			GameObject copy = Copy (source, parent, map);
			copy.name = source.name + "(Clone)";
			foreach (Object o in map.Values.ToArray ()) {
				if (o is Component && !(o is Transform)) {
					for (Type t = o.GetType (); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType) {
						foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
							f.SetValue (o, Remap (f.GetValue (o), map));
						}
					}
				}
			}
			RefreshTree (copy);
			return component != null ? map [component] : copy;
		}

		static GameObject Copy (GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject (source.name) { tag = source.tag, layer = source.layer, activeField = source.activeSelf };
			g.wasActive = false;
			Transform t = g.transform;
			t.localPosition = source.transform.localPosition;
			t.localEulerAngles = source.transform.localEulerAngles;
			t.localScale = source.transform.localScale;
			t.parentField = parent;
			if (parent != null) {
				parent.children.Add (t);
			}
			map [source] = g;
			map [source.transform] = t;
			foreach (Component c in source.components) {
				if (!(c is Transform)) {
					// MemberwiseClone copies every field, private and non-serialized ones too;
					// Unity's Instantiate copies only serialized fields, so the others start at
					// their initial values there.
					var k = (Component)c.CloneRaw ();
					k.owner = g;
					var b = k as Behaviour;
					if (b != null) {
						b.awoken = b.started = b.live = false;
					}
					g.components.Add (k);
					map [c] = k;
				}
			}
			foreach (Transform child in source.transform.children) {
				Copy (child.gameObject, t, map);
			}
			return g;
		}

		static object Remap (object value, Dictionary<Object, Object> map)
		{
			Object mapped;
			if (value is Object && map.TryGetValue ((Object)value, out mapped)) {
				return mapped;
			}
			var array = value as Array;
			if (array != null) {
				var copy = (Array)array.Clone ();
				for (int i = 0; i < copy.Length; i++) {
					copy.SetValue (Remap (copy.GetValue (i), map), i);
				}
				return copy;
			}
			if (value is IList && value.GetType ().IsGenericType) {
				var list = (IList)Activator.CreateInstance (value.GetType ());
				foreach (object item in (IList)value) {
					list.Add (Remap (item, map));
				}
				return list;
			}
			// Dictionary entries are copied as they stand, without remapping; Unity does not
			// serialize dictionaries, so a clone there gets a fresh one from its field initializer
			// rather than a copy.
			if (value is IDictionary) {
				var dictionary = (IDictionary)Activator.CreateInstance (value.GetType ());
				foreach (DictionaryEntry e in (IDictionary)value) {
					dictionary [e.Key] = e.Value;
				}
				return dictionary;
			}
			return value;
		}

		internal static void AddInvoke (MonoBehaviour owner, string method, float time)
		{
			if (Method (owner.GetType (), method) == null) {
				Debug.LogError (string.Format ("Trying to Invoke method: {0}.{1} couldn't be called.", owner.GetType ().Name, method));
				return;
			}
			invokes.Add (new Invocation { owner = owner, method = method, due = Time.time + time });
		}

		internal static void CancelInvoke (MonoBehaviour owner, string method)
		{
			invokes.RemoveAll (i => i.owner == owner && i.method == method);
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, root = routine };
			c.stack.Push (routine);
			Advance (c);
			if (!c.done) {
				coroutines.Add (c);
			}
			return c;
		}

		internal static void StopCoroutines (Predicate<Coroutine> which)
		{
			foreach (Coroutine c in coroutines.Where (c => which (c))) {
				c.done = true;
			}
		}

		static void Advance (Coroutine c)
		{
			c.frame = frame;
			while (true) {
				IEnumerator e = c.stack.Peek ();
				if (!e.MoveNext ()) {
					c.stack.Pop ();
					if (c.stack.Count == 0) {
						c.done = true;
						return;
					}
					continue;
				}
				if (e.Current is IEnumerator) {
					c.stack.Push ((IEnumerator)e.Current);
					continue;
				}
				c.waiting = e.Current;
				var wait = e.Current as WaitForSeconds;
				if (wait != null) {
					c.waitUntil = Time.time + wait.seconds;
				}
				return;
			}
		}

		internal static AsyncOperation QueueLoad (string sceneName, float progress)
		{
			var load = new AsyncOperation { sceneName = sceneName, progress = progress };
			loads.Add (load);
			return load;
		}

		class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float due;
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator root;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator> ();
		internal object waiting;
		internal float waitUntil;
		internal int frame;
		internal bool done;

		internal bool Ready ()
		{
			if (waiting is WaitForSeconds) {
				return Time.time >= waitUntil;
			}
			if (waiting is AsyncOperation) {
				return ((AsyncOperation)waiting).isDone;
			}
			if (waiting is WWW) {
				return ((WWW)waiting).isDone;
			}
			if (waiting is Coroutine) {
				return ((Coroutine)waiting).done;
			}
			return true;
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		internal string sceneName;

		public bool isDone { get; internal set; }

		public float progress { get; internal set; }
	}
}
