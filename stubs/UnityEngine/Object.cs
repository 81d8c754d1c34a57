// Stand-in for Unity (UnityEngine): the object model. GameObjects with components in one scene,
// Unity's null for destroyed objects, and the lifecycle messages, run by Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool (Object o)
		{
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override string ToString ()
		{
			return string.Format ("{0} ({1})", name, GetType ().Name);
		}

		internal Object CloneRaw ()
		{
			return (Object)MemberwiseClone ();
		}

		public static void Destroy (Object obj)
		{
			Host.Destroy (obj);
		}

		public static T Instantiate<T> (T original) where T : Object
		{
			return (T)Host.Instantiate (original, null);
		}

		public static T Instantiate<T> (T original, Transform parent) where T : Object
		{
			return (T)Host.Instantiate (original, parent);
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			return FindObjectsOfType<T> ().FirstOrDefault ();
		}

		public static T[] FindObjectsOfType<T> () where T : Object
		{
			return (T[])FindObjectsOfType (typeof(T));
		}

		/// <summary>Components of that type on active scene objects, in an array of that element type.</summary>
		public static Object[] FindObjectsOfType (Type type)
		{
			object[] found = Host.ActiveObjects ().SelectMany (g => g.components).Where (c => c && type.IsInstanceOfType (c)).ToArray ();
			Array array = Array.CreateInstance (type, found.Length);
			Array.Copy (found, array, found.Length);
			return (Object[])array;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }

		public Transform transform { get { return owner.transform; } }

		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T> ()
		{
			return owner.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> ()
		{
			return owner.GetComponentInChildren<T> ();
		}

		public T[] GetComponentsInChildren<T> ()
		{
			return owner.GetComponentsInChildren<T> ();
		}

		public void SendMessage (string methodName, object value = null)
		{
			owner.SendMessage (methodName, value);
		}
	}

	public class Behaviour : Component
	{
		bool enabledField = true;
		internal bool awoken, started, live;

		public bool enabled {
			get { return enabledField; }
			set {
				enabledField = value;
				Host.Refresh (this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Calls the named method after that many seconds of scaled time.</summary>
		public void Invoke (string methodName, float time)
		{
			Host.AddInvoke (this, methodName, time);
		}

		/// <summary>Drops the pending Invokes of that method on this component.</summary>
		public void CancelInvoke (string methodName)
		{
			Host.CancelInvoke (this, methodName);
		}

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return Host.StartCoroutine (this, routine);
		}

		/// <summary>Stops the coroutine started with this very enumerator, and no other.</summary>
		public void StopCoroutine (IEnumerator routine)
		{
			Host.StopCoroutines (c => c.owner == this && c.root == routine);
		}

		public void StopAllCoroutines ()
		{
			Host.StopCoroutines (c => c.owner == this);
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool isPrefab, activeField = true, wasActive;
		readonly Transform transformField;

		public GameObject () : this ("New Game Object")
		{
		}

		/// <summary>A new object is active and in the scene; a host may parent it, mark it a prefab or deactivate it.</summary>
		public GameObject (string name)
		{
			this.name = name;
			transformField = new RectTransform { owner = this };
			components.Add (transformField);
			Host.AddToScene (this);
			wasActive = true;
		}

		public Transform transform { get { return transformField; } }

		public string tag { get; set; } = "Untagged";

		public int layer { get; set; }

		public bool activeSelf { get { return activeField; } }

		public bool activeInHierarchy {
			get {
				return !isPrefab && !destroyed && activeField && (transformField.parentField == null || transformField.parentField.owner.activeInHierarchy);
			}
		}

		public void SetActive (bool value)
		{
			activeField = value;
			Host.RefreshTree (this);
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		public Component AddComponent (Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes (typeof(RequireComponent), true)) {
				if (GetComponent (required.requiredComponent) == null) {
					AddComponent (required.requiredComponent);
				}
			}
			var component = (Component)Activator.CreateInstance (type);
			component.owner = this;
			components.Add (component);
			if (component is Behaviour) {
				Host.Refresh ((Behaviour)component);
			}
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public Component GetComponent (Type type)
		{
			return components.FirstOrDefault (type.IsInstanceOfType);
		}

		public T GetComponentInChildren<T> ()
		{
			return GetComponentsInChildren<T> ().FirstOrDefault ();
		}

		/// <summary>This object's components, then those of its active descendants, depth first.</summary>
		public T[] GetComponentsInChildren<T> ()
		{
			var found = new List<T> (components.OfType<T> ());
			foreach (Transform child in transformField.children) {
				if (child.owner.activeSelf) {
					found.AddRange (child.owner.GetComponentsInChildren<T> ());
				}
			}
			return found.ToArray ();
		}

		/// <summary>Calls the method on every MonoBehaviour of this object; a host delivers triggers, collisions and clicks this way.</summary>
		public void SendMessage (string methodName, object value = null)
		{
			if (!activeInHierarchy) {
				return;
			}
			// A method that no component has is skipped in silence, unlike Unity's default, which
			// logs an error when a message finds no receiver; disabled components still get the
			// message, as in Unity.
			foreach (Component c in components.ToArray ()) {
				if (c is MonoBehaviour && c) {
					Host.Call (c, methodName, value);
				}
			}
		}

		public static GameObject Find (string name)
		{
			// Matches the whole name of an active object only; Unity's GameObject.Find also takes
			// a path such as a parent and child name joined by a slash.
			return Host.ActiveObjects ().FirstOrDefault (g => g.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Host.ActiveObjects ().Where (g => g.tag == tag).ToArray ();
		}
	}

	/// <summary>Position is the parent's position plus the local one; rotations are kept as euler angles.</summary>
	public class Transform : Component, IEnumerable
	{
		internal Transform parentField;
		internal readonly List<Transform> children = new List<Transform> ();

		internal Transform ()
		{
		}

		public Vector3 localPosition { get; set; }

		public Vector3 localEulerAngles { get; set; }

		public Vector3 localScale { get; set; } = Vector3.one;

		public Quaternion localRotation {
			get { return Quaternion.Euler (localEulerAngles); }
			set { localEulerAngles = value.eulerAngles; }
		}

		public Vector3 position {
			// Parent rotation and scale play no part here, unlike Unity, where a child's world
			// position turns and scales with its parent.
			get { return parentField == null ? localPosition : parentField.position + localPosition; }
			set { localPosition = parentField == null ? value : value - parentField.position; }
		}

		public Vector3 eulerAngles {
			get { return parentField == null ? localEulerAngles : parentField.eulerAngles + localEulerAngles; }
			set { localEulerAngles = parentField == null ? value : value - parentField.eulerAngles; }
		}

		public Vector3 forward {
			get {
				Vector3 e = eulerAngles * Mathf.Deg2Rad;
				return new Vector3 ((float)(Math.Sin (e.y) * Math.Cos (e.x)), (float)-Math.Sin (e.x), (float)(Math.Cos (e.y) * Math.Cos (e.x)));
			}
		}

		public Transform parent {
			get { return parentField; }
			set {
				if (parentField != null) {
					parentField.children.Remove (this);
				}
				// The local position is kept, so the world position shifts to the new parent;
				// Unity's parent setter keeps the world position and changes the local one
				// instead.
				parentField = value;
				if (value != null) {
					value.children.Add (this);
					if (value.owner.isPrefab) {
						Host.Prefab (owner);
					}
				}
				Host.RefreshTree (owner);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public Transform Find (string n)
		{
			// Only direct children whose name matches are searched; Unity's Transform.Find also
			// follows a slash-separated path down the hierarchy.
			return children.FirstOrDefault (c => c.name == n);
		}

		public IEnumerator GetEnumerator ()
		{
			return children.ToList ().GetEnumerator ();
		}

		public void LookAt (Transform target)
		{
			LookAt (target.position);
		}

		public void LookAt (Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.magnitude > 0) {
				eulerAngles = new Vector3 ((float)-Math.Asin (d.y / d.magnitude), (float)Math.Atan2 (d.x, d.z), 0) * Mathf.Rad2Deg;
			}
		}
	}

	/// <summary>Every object's transform is a RectTransform here, so UI graphics can hand theirs out.</summary>
	public class RectTransform : Transform
	{
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type requiredComponent;

		public RequireComponent (Type requiredComponent)
		{
			this.requiredComponent = requiredComponent;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public readonly string header;

		public HeaderAttribute (string header)
		{
			this.header = header;
		}
	}

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName)
		{
		}
	}
}
