/*
 * Drives a pet's Animator from EasyJoystick events and from calls made by other gameplay code. The
 * joystick's y axis feeds the move_speed parameter unless a jump is under way, and ending a move
 * on Move_Turn_Joystick returns the pet to idle. HandleJump and StopJump pair up around the
 * jumping bool, and IsJumping turns true only after a short delay. Each action method fires one
 * trigger, and some first turn the pet toward the target.
 */
using UnityEngine;

public class JoystickEventMecanim : MonoBehaviour
{
	Transform pet;

	bool IsJumping;

	public Animator PetAnimator;

	// Use this for initialization
	void Start ()
	{
		
		// Overwrites any Animator set in the Inspector with the first one found on this object or
		// its children; the loop below only prints every Animator's name.
		PetAnimator = GetComponentInChildren<Animator> ();

		foreach(Animator anim in GetComponentsInChildren<Animator>())
		{
			print(anim.name);
		}
	}

	void OnEnable()
	{
		// Subscribed only while enabled; OnDestroy repeats the removal, which does nothing when
		// the handlers are already gone.
		EasyJoystick.On_JoystickMove += On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd += On_JoystickMoveEnd;
	}

	void OnDisable()
	{
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
	}

	void OnDestroy()
	{
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
	}

	void On_JoystickMoveEnd (MovingJoystick move)
	{
		if (move.joystickName == "Move_Turn_Joystick") {
			AnimIdle ();
			return;
		}
		
	}

	void On_JoystickMove (MovingJoystick move)
	{

		// Reads the y axis of whichever joystick moved, not only Move_Turn_Joystick.
		if(!IsJumping && PetAnimator != null)
		{
			PetAnimator.SetFloat ("move_speed", move.joystickAxis.y );
		}
	}

	public void AnimIdle()
	{
		if(PetAnimator == null)
		{
			return;
		}

		PetAnimator.SetFloat ("move_speed", 0f);
		PetAnimator.SetTrigger ("trigger_idle");
	}

	public void HandleJump()
	{

		print ("HandleJump");

		if(PetAnimator == null)
		{
			return;
		}
		
		PetAnimator.SetBool("jumping", true);
		
		// IsJumping becomes true 0.1 s after the jumping flag, unless a StopJump comes first.
		Invoke("StartJumping", 0.1f);
	
	}
	void StartJumping()
	{
			IsJumping = true;
	}

	public void StopJump()
	{
		if(PetAnimator == null)
		{
			return;
		}
		
		PetAnimator.SetBool("jumping", false);
		CancelInvoke("StartJumping");
		

		// IsJumping is true only if 0.1 s passed since HandleJump; a quicker StopJump cancels the
		// pending call and skips the idle reset.
		if(IsJumping)
		{
					AnimIdle();
					IsJumping = false;
		}
			
	}

	public void Scratch(GameObject currentActionObject)
	{
		if(PetAnimator == null)
		{
			return;
		}
		// Uses the pet's own y so it turns only around the vertical axis and does not tilt toward
		// a higher or lower target.
		transform.LookAt (new Vector3(currentActionObject.transform.position.x, transform.position.y, currentActionObject.transform.position.z));

		PetAnimator.SetTrigger ("trigger_scratch");
	}

	public void EatDrink(GameObject currentActionObject)
	{

		if(PetAnimator == null)
		{
			return;
		}
		transform.LookAt (new Vector3(currentActionObject.transform.position.x, transform.position.y, currentActionObject.transform.position.z));

		PetAnimator.SetTrigger ("trigger_eat");
	}

	public void Sleep(GameObject currentActionObject)
	{
		if(PetAnimator == null)
		{
			return;
		}
		PetAnimator.SetTrigger ("trigger_sleep");
	}

	public float SwitchOnObject(GameObject currentActionObject)
	{
		GetComponent<RigidbodyFPSController> ().JumpWithSpeed (20f);
		
		return 1f;
	}

	public void HitWithPaw(GameObject currentActionObject = null)
	{
		if(PetAnimator == null)
		{
			return;
		}

		PetAnimator.SetTrigger ("trigger_punch");
	}

	public float JumpAt (GameObject currentActionObject)
	{
		GetComponent<RigidbodyFPSController> ().JumpWithSpeed (40f);
		
		return 2f;
	}
}
