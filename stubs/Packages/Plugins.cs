// Stand-ins for Unity plug-ins that no registry serves: TextMesh Pro, Cinemachine, the camera
// rig's AutoCam, SuperSplines' SplineAnimator, Camera Filter Pack, the AIFollow pathfinding script,
// Exploder, EasyJoystick and PlayerPrefsX. Each keeps what the scripts set; none renders.
using UnityEngine;

namespace TMPro
{
	public class TextMeshPro : MonoBehaviour
	{
		public string text { get; set; }
	}
}

namespace Cinemachine
{
	/// <summary>A virtual camera; the scripts only switch its object on and off.</summary>
	public class CinemachineVirtualCamera : MonoBehaviour
	{
	}
}

namespace Exploder
{
	public class ExploderObject : MonoBehaviour
	{
		/// <summary>No fragments here: the object is logged and destroyed.</summary>
		public void ExplodeObject (GameObject obj)
		{
			Debug.Log ("Explode " + obj.name);
			Destroy (obj);
		}
	}
}

/// <summary>The camera rig follows its target; here it only keeps it.</summary>
public class AutoCam : MonoBehaviour
{
	public Transform Target { get; private set; }

	public void SetTarget (Transform newTransform)
	{
		Target = newTransform;
	}
}

public class SplineAnimator : MonoBehaviour
{
}

public class CameraFilterPack_Distortion_Dream2 : MonoBehaviour
{
}

public class AIFollow : MonoBehaviour
{
	public bool FollowEnabled;
}

public class MovingJoystick
{
	public string joystickName;
	public Vector2 joystickAxis;
}

/// <summary>A host moves and releases the stick; the events fire while it is enabled and activated.</summary>
public class EasyJoystick : MonoBehaviour
{
	public delegate void JoystickMoveHandler (MovingJoystick move);

	public delegate void JoystickMoveEndHandler (MovingJoystick move);

	public static event JoystickMoveHandler On_JoystickMove;
	public static event JoystickMoveEndHandler On_JoystickMoveEnd;

	public Vector2 speed;
	public bool enable = true;
	public bool isActivated = true;

	bool Usable { get { return enable && isActivated && gameObject.activeInHierarchy; } }

	public void Move (Vector2 axis)
	{
		if (Usable && On_JoystickMove != null) {
			On_JoystickMove (new MovingJoystick { joystickName = name, joystickAxis = axis });
		}
	}

	public void Release ()
	{
		if (Usable && On_JoystickMoveEnd != null) {
			On_JoystickMoveEnd (new MovingJoystick { joystickName = name });
		}
	}
}

/// <summary>Bools kept as 1 or 0 in PlayerPrefs.</summary>
public static class PlayerPrefsX
{
	public static bool GetBool (string name, bool defaultValue = false)
	{
		return PlayerPrefs.GetInt (name, defaultValue ? 1 : 0) == 1;
	}

	public static bool SetBool (string name, bool value)
	{
		PlayerPrefs.SetInt (name, value ? 1 : 0);
		return true;
	}
}
