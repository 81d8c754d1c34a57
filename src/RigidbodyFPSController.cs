/*
 * Moves a rigidbody character with its own gravity, adding a downward force on every physics step.
 * The grounded flag is cleared at the end of each FixedUpdate and set again by OnCollisionStay
 * while there is contact. Jump and JumpWithSpeed set the vertical velocity directly, and Punch
 * briefly stretches the capsule collider.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (Rigidbody))]
[RequireComponent (typeof (CapsuleCollider))]
public class RigidbodyFPSController : MonoBehaviour {
	private JoystickEventMecanim joystickEvent;
	private PhotonNetworkJoystick _networkJoystickEvent;
	/// <summary>
	/// Looked up on first use and cached; it stays null on objects without the component.
	/// </summary>
	private PhotonNetworkJoystick networkJoystickEvent
	{
		get
		{
			if(_networkJoystickEvent == null)
			{
				_networkJoystickEvent = GetComponent<PhotonNetworkJoystick>();
			}
			return _networkJoystickEvent;
		}
	}
	
	private CapsuleCollider bodyCollider;
	private Vector3 bodyColliderCenter;
	private float bodyColliderHeight;
	public bool grounded = false;
	public float gravity = 10.0f;
	public bool canJump = true;
	public float jumpHeight = 2.0f;
	// Use this for initialization
	void Awake ()
	{
		GetComponent<Rigidbody>().freezeRotation = true;
		// Built-in gravity is turned off, so the force added in FixedUpdate is the only gravity.
		GetComponent<Rigidbody>().useGravity = false;
	}

	void Start ()
	{
		joystickEvent = GetComponent<JoystickEventMecanim>();
		bodyCollider = GetComponent<CapsuleCollider> ();
		bodyColliderCenter = bodyCollider.center;
		bodyColliderHeight = bodyCollider.height;
	}

	void FixedUpdate ()
	{
		if(grounded)
		{
			canJump = true;
			if(joystickEvent != null)
			{
				joystickEvent.StopJump();
			}
			if(Input.GetKeyDown("space"))
			{
				Jump ();
			}
		}
		// Scaling the force by mass gives every body the same acceleration, gravity units per
		// second squared.
		GetComponent<Rigidbody>().AddForce(new Vector3 (0, -gravity * GetComponent<Rigidbody>().mass, 0));
		// OnCollisionStay sets this back to true while contact lasts, so a body in the air reads
		// false on the next step.
		grounded = false;
	}
	
	public void JumpWithSpeed(float verticalSpeed)
	{
		Debug.Log ("JumpWithSpeed " + verticalSpeed);
		if(joystickEvent)
		{
			joystickEvent.HandleJump();
		}
		Vector3 _velocity = GetComponent<Rigidbody>().velocity;
		Debug.Log ("canJump :" + canJump);
		// This path does not clear canJump, so it can fire repeatedly before landing.
		if(canJump)
		{
			GetComponent<Rigidbody>().velocity = new Vector3 (_velocity.x, verticalSpeed, _velocity.z);
		}
	}

	public void Jump (){
		print ("jump");
		if(joystickEvent)
		{
			joystickEvent.HandleJump();
		}
		if(networkJoystickEvent)
		{
			// On a networked copy owned by another player, only the joystick animation runs and
			// the velocity is left unchanged.
			if(GetComponent<PhotonView>().isMine == false)
			{
				return;
			}
			networkJoystickEvent.NetworkJump();
		}
		Vector3 _velocity = GetComponent<Rigidbody>().velocity;
		if(canJump)
		{
			GetComponent<Rigidbody>().velocity = new Vector3 (_velocity.x, CalculateJumpVerticalSpeed (), _velocity.z);
			// This blocks a second jump until FixedUpdate sees the body grounded again.
			canJump = false;
		}
	}
	
	public void Punch()
	{
		StartCoroutine(HandlePunch());
	}
	
	IEnumerator HandlePunch()
	{
		print ("HandlePunch " + joystickEvent);
		if(joystickEvent)
		{
			joystickEvent.HitWithPaw(null);
		}
		if(networkJoystickEvent)
		{
			networkJoystickEvent.HitWithPaw();
		}
		// The capsule is 0.25 taller and shifted 0.1 back on z for 0.25 s, then restored to the
		// values captured in Start.
		bodyCollider.height = bodyColliderHeight + .25f;
		float bodyOffset = -.1f;
		bodyCollider.center = new Vector3 (bodyColliderCenter.x, bodyColliderCenter.y, bodyColliderCenter.z + bodyOffset);
		yield return new WaitForSeconds (.25f);
		bodyCollider.center = bodyColliderCenter;
		bodyCollider.height = bodyColliderHeight;
	}

	void OnCollisionStay () {
		grounded = true;
	}
	
	float CalculateJumpVerticalSpeed () {
		// Solves v² = 2gh; the defaults give √(2·2·10) ≈ 6.32.
		return Mathf.Sqrt(2 * jumpHeight * gravity);
	}
}
