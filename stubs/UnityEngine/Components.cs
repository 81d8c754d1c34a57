// Stand-in for Unity (UnityEngine): components with plain state. No physics engine, renderer or
// audio output: a host delivers collisions with SendMessage, and these keep what the scripts set.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }

		public Vector3 size { get; set; } = Vector3.one;
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center { get; set; }

		public float height { get; set; } = 2;
	}

	/// <summary>What a host passes with OnCollisionEnter/Stay: the other object.</summary>
	public class Collision
	{
		public Collision (GameObject other)
		{
			gameObject = other;
		}

		public GameObject gameObject { get; private set; }

		public Transform transform { get { return gameObject.transform; } }
	}

	public enum ForceMode
	{
		Force,
		Impulse
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }

		public float mass { get; set; } = 1;

		public bool isKinematic { get; set; }

		public bool useGravity { get; set; } = true;

		public bool freezeRotation { get; set; }

		/// <summary>Changes velocity by force / mass, over one physics step unless the force is an impulse.</summary>
		public void AddForce (Vector3 force, ForceMode mode = ForceMode.Force)
		{
			velocity += force * ((mode == ForceMode.Impulse ? 1 : Time.fixedDeltaTime) / mass);
		}
	}

	/// <summary>Keeps its parameters; a trigger reads back as a true bool, as in Unity.</summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object> ();

		public void SetTrigger (string name)
		{
			parameters [name] = true;
		}

		public void SetBool (string name, bool value)
		{
			parameters [name] = value;
		}

		public void SetFloat (string name, float value)
		{
			parameters [name] = value;
		}

		public bool GetBool (string name)
		{
			object value;
			return parameters.TryGetValue (name, out value) && (bool)value;
		}

		public float GetFloat (string name)
		{
			object value;
			return parameters.TryGetValue (name, out value) ? (float)value : 0;
		}
	}

	public class AnimationClip : Object
	{
	}

	public class AnimationState
	{
		public float speed { get; set; } = 1;
	}

	/// <summary>Legacy animation: a state per added clip; a clip never added gives null.</summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();

		public void AddClip (AnimationClip clip, string newName)
		{
			states [newName] = new AnimationState ();
		}

		public AnimationState this [string name] {
			get {
				AnimationState state;
				return states.TryGetValue (name, out state) ? state : null;
			}
		}
	}

	public class AudioClip : Object
	{
	}

	/// <summary>Keeps what it was told to play; nothing is heard.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }

		public bool loop { get; set; }

		public float volume { get; set; } = 1;

		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = clip != null;
		}

		public void Stop ()
		{
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip clip)
		{
			Debug.Log ("PlayOneShot " + clip);
		}
	}

	public class ParticleSystem : Component
	{
		public bool playOnAwake { get; set; } = true;

		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float> ();

		public void SetFloat (string name, float value)
		{
			floats [name] = value;
		}

		public float GetFloat (string name)
		{
			float value;
			return floats.TryGetValue (name, out value) ? value : 0;
		}
	}

	public class TextMesh : Component
	{
		public string text { get; set; }

		public Color color { get; set; }
	}

	public class Camera : Behaviour
	{
		public float farClipPlane { get; set; } = 1000;

		/// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
		public static Camera main {
			get {
				foreach (Camera camera in FindObjectsOfType<Camera> ()) {
					if (camera.enabled && camera.tag == "MainCamera") {
						return camera;
					}
				}
				return null;
			}
		}

		/// <summary>One world unit per pixel, from the camera's position along its forward axis.</summary>
		public Ray ScreenPointToRay (Vector3 pos)
		{
			return new Ray (transform.position + new Vector3 (pos.x, pos.y, 0), transform.forward);
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color { get; set; } = Color.white;

		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public class Text : Graphic
	{
		public string text { get; set; }
	}

	public class Image : Graphic
	{
		public float fillAmount { get; set; } = 1;
	}
}
