/*
 * Tracks which tagged action object the player touches and runs that object's action when
 * HandleAction is called. Trigger enter and stay show the game's action button and remember the
 * object; exit hides the button only for that same object. HandleAction scores the object and runs
 * its Interaction, then for most tags turns the controls off shortly after and restores them after
 * a delay set per action. While the controls are off, hidingAction stops triggers from offering a
 * new action.
 */
using UnityEngine;

public class HandleObjectAction : MonoBehaviour 
{

	public const string HitTag = "HitObject";
	public const string ScratchTag = "ScratchObject";
	public const string EatDrinkTag = "EatDrinkObject";
	public const string SleepTag = "SleepObject";
	public const string SwitchOnTag = "SwitchOnObject";
	public const string HitWithPawTag = "HitWithPawObject";
	public const string JumpAtTag = "JumpAtObject";
	public const string RideOnTag = "RideObject";
	public const string DriveOnTag = "DriveObject";
	public const string MoveAwayTag = "MoveAwayObject";
	public const string GiveItemTag = "GiveItemObject";
	public const string DriveToTag = "DriveToObject";
	public const string ClimbObjectTag = "ClimbObject";
	public const string PopupObjectTag = "PopupObject";
	public const string TimeTrialObject = "TimeTrialObject";
	public const string WaitTimeTagObject = "WaitTimeObject";
	public const string BuildObjectTagObject = "BuildObject";

	public GameObject JoyStick;
	public GameObject JumpButton;
	public GameObject HitButton;

	public float NumSecsDelayScratch = 4;
	public float NumSecsDelayEat = 4;
	public float NumSecSleep = 4;
	public float NumSecSwitchOn = 4;
	public float NumSecHit = 4;
	public float NumSecJump = 4;
	public float NumSecWaitTimeDetault = 10;
	public float NumSecBuildTimeDefault = 15;

	GameObject CurrentActionObject;
	JoystickEventMecanim joystickEvent;
	EasyJoystick _easyJoystick;
	bool hidingAction;

	void Start() 
	{
		// The inspector values of JoyStick and HitButton are replaced by scene lookups; JumpButton
		// keeps its inspector value.
		JoyStick = GameObject.Find("Move_Turn_Joystick");
		HitButton = GameObject.Find("PunchButton");
		joystickEvent = GetComponent<JoystickEventMecanim>();
	}
	
	EasyJoystick easyJoystick 	
	{
		get 
		{
			// Finds the joystick on first use and caches it for later calls.
			if (_easyJoystick == null)
			{
				_easyJoystick = FindObjectOfType<EasyJoystick> ();
			}
			return _easyJoystick;
		}
	}

	void OnTriggerEnter(Collider col) 
	{
		if(!hidingAction)
		{
			HandleTrigger(col);
		}
	}

	void OnTriggerExit(Collider col) 
	{
		// Leaving some other tagged object does not hide the button, and CurrentActionObject keeps
		// pointing at the object last entered.
		if(col.gameObject == CurrentActionObject)
		{
			if(Game.Instance)
			{
				Game.Instance.ShowHideActionButton(false);
			}
		}
	}

	void OnTriggerStay(Collider col) 
	{
		if(!hidingAction)
		{
			HandleTrigger(col);
		}
	}

	private void HandleTrigger(Collider col)
	{
		// Only these tags make an object actionable; when several match in one physics step, the
		// last one handled becomes the current object.
		if(col.tag == HitTag
		   || col.tag == ScratchTag
		   || col.tag == EatDrinkTag 
		   || col.tag == SleepTag 
		   || col.tag == SwitchOnTag 
		   || col.tag == HitWithPawTag 
		   || col.tag == JumpAtTag 
		   || col.tag == RideOnTag 
		   || col.tag == DriveOnTag 
		   || col.tag == MoveAwayTag 
		   || col.tag == GiveItemTag
		   || col.tag == DriveToTag 
		   || col.tag == ClimbObjectTag 
		   || col.tag == PopupObjectTag
		   || col.tag == TimeTrialObject 
		   || col.tag == WaitTimeTagObject 
		   || col.tag == BuildObjectTagObject)
		{
			if(Game.Instance)
			{
				Game.Instance.ShowHideActionButton(true);
			}
			CurrentActionObject = col.gameObject;
		}
	}

	public void HandleAction()
	{
		Debug.Log("HandleObjectAction HandleAction");
		Game.Instance.ShowHideActionButton(false);

		// A current object must have been set before this runs. An object with both components is
		// scored and has its interaction run before the tag switch.
		if(CurrentActionObject.GetComponent<ItemInteract>() != null)
		{
			CurrentActionObject.GetComponent<ItemInteract>().HandleInteractionScore();
		}

		if(CurrentActionObject.GetComponent<Interaction>() != null)
		{
			CurrentActionObject.GetComponent<Interaction>().HandleInteraction();
		}

		switch(CurrentActionObject.tag)
		{
			case ScratchTag:
				GetComponent<CatSoundEffects>().PlayCatNoiseOnce();
				// KillJoystick runs 0.1 seconds later in scaled time, after the animation call has
				// started; ReturnControllers follows after the action's delay, e.g. 4 seconds for
				// a scratch by default.
				Invoke("KillJoystick", 0.1f);
				joystickEvent.Scratch(CurrentActionObject);
				Invoke("ReturnControllers", NumSecsDelayScratch);
			break;

			case EatDrinkTag:
				Invoke("KillJoystick", 0.1f);
				joystickEvent.EatDrink(CurrentActionObject);
				Invoke("ReturnControllers", NumSecsDelayEat);
			break;

			case SleepTag:
				Invoke("KillJoystick", 0.1f);
				joystickEvent.Sleep(CurrentActionObject);
				Invoke("ReturnControllers", NumSecSleep);
			break;

			case SwitchOnTag:
				joystickEvent.SwitchOnObject(CurrentActionObject);
				Invoke("KillJoystick", 0.1f);
				Invoke("ReturnControllers", NumSecSwitchOn);
			break;

			case HitWithPawTag:
				joystickEvent.HitWithPaw(CurrentActionObject);
				Invoke("KillJoystick", 0.1f);
				Invoke("ReturnControllers", NumSecHit);
			break;

			case JumpAtTag:
				joystickEvent.JumpAt(CurrentActionObject);
				Invoke("KillJoystick", 0.1f);
				Invoke("ReturnControllers", NumSecJump);

			break;
			case WaitTimeTagObject: 

				Invoke("KillJoystick", 0.1f);
				Invoke("ReturnControllers", NumSecWaitTimeDetault);

			break;

			case BuildObjectTagObject: 
				
				Invoke("KillJoystick", 0.1f);
				Invoke("ReturnControllers", NumSecBuildTimeDefault);
				
			break;

			case RideOnTag:

			// Ride time defaults to 15 seconds. A spline interaction's time wins over a ride
			// interaction's when both exist, since it is read second.
			var rideTime = 15f;

			if( CurrentActionObject.GetComponent<RideObjectInteraction>() != null)
			{
				rideTime = CurrentActionObject.GetComponent<RideObjectInteraction>().InteractTime;
			}

			if( CurrentActionObject.GetComponent<SWSSplineInteraction>() != null)
			{
				rideTime = CurrentActionObject.GetComponent<SWSSplineInteraction>().InteractTime;
			}
			Debug.Log(rideTime);

			Invoke("KillJoystick", 0.1f);
			Invoke("ReturnControllers", rideTime);

			break;

			case TimeTrialObject:
				
				// Time trial objects work once: the info panel opens and the object is destroyed,
				// with no control lock.
				Game.Instance.ShowTimeTrialInfo();
				Destroy(CurrentActionObject);

			break;

			// These tags show the button and run the scoring and interaction above, but take no
			// further step here.
			case DriveOnTag:


			break;

			case DriveToTag:
				
				
			break;

			case MoveAwayTag:

			
			break;

			case GiveItemTag:


			break;

			case ClimbObjectTag:

			var climbTime = 10f;

			if( CurrentActionObject.GetComponent<ClimbObjectInteraction>() != null)
			{
				// The climb component's Speed is used as the lock duration in seconds.
				climbTime = CurrentActionObject.GetComponent<ClimbObjectInteraction>().Speed;
			}

			Invoke("KillJoystick", 0.1f);
			Invoke("ReturnControllers", climbTime);

			break;

		}

	}

	void KillJoystick() 
	{
		Debug.Log("KillJoystick");
		// Turns off joystick input, hides the jump, hit and action buttons, and sets hidingAction
		// so triggers stop offering actions until ReturnControllers runs.
		easyJoystick.enable = false;
		easyJoystick.isActivated = false;
		JumpButton.SetActive(false);
		HitButton.SetActive(false);
		hidingAction = true;
		Game.Instance.ShowHideActionButton(false);
	}

	void ReturnControllers()
	{
		Debug.Log("ReturnControllers");
		// Reverses every step of KillJoystick and clears hidingAction; it also reactivates the
		// joystick object.
		JoyStick.SetActive(true);
		JumpButton.SetActive(true);
		HitButton.SetActive(true);
		easyJoystick.enable = true;
		easyJoystick.isActivated = true;
		hidingAction = false;
	}
}
