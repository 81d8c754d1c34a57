/*
 * Tests that the house pet jumps, punches and follows the joystick, and that scene effects,
 * collisions and a chase area change their objects. Most tests build objects inline with Make and
 * Asleep, or load the house level. They then drive frames through Host.Step and Host.Run and check
 * the state that results. Inputs are injected by calling SendMessage with the collision or trigger
 * callbacks, so no physics contact is needed.
 */
using Exploder;
using UnityEngine;
using Xunit;

/// <summary>
/// Pet control, and the scene effects.
/// </summary>
public class ControlTests : EngineTest
{
	[Fact]
	public void ThePetJumpsWhenGroundedAndTheJoystickDrivesItsAnimation ()
	{
		// LoadHouse closes the tutorial, so the joystick and the pet are live from here on.
		Game game = LoadHouse ();
		GameObject pet = GameObject.Find ("CharController");
		var body = pet.GetComponent<Rigidbody> ();
		var animator = GameObject.Find ("Shadow").GetComponent<Animator> ();
		var joystick = game.Joystick.GetComponent<EasyJoystick> ();
		Assert.False (body.useGravity);

		// The joystick's y value passes straight into the animator's move_speed; releasing the
		// stick sets it to 0 and triggers idle.
		joystick.Move (new Vector2 (0, 0.8f));
		Assert.Equal (0.8f, animator.GetFloat ("move_speed"));
		joystick.Release ();
		Assert.Equal (0, animator.GetFloat ("move_speed"));
		Assert.True (animator.GetBool ("trigger_idle"));

		body.velocity = Vector3.zero;
		// Sending OnCollisionStay with a Floor collision counts as being on the ground, which the
		// jump on the next step needs.
		var floor = new Collision (Make ("Floor"));
		pet.SendMessage ("OnCollisionStay", floor);
		Host.PressKey ("space");
		Host.Step (0.02f);
		// The expected y speed is sqrt(40) ≈ 6.325 minus 0.2 after the single 0.02 s step, checked
		// to 3 decimal places.
		Assert.Equal (Mathf.Sqrt (40) - 0.2f, body.velocity.y, 3);
		Assert.True (animator.GetBool ("jumping"));

		// Still on the floor at the next step: the jump stops, and the joystick drives the pet again.
		pet.SendMessage ("OnCollisionStay", floor);
		Host.Run (0.2f, 0.02f);
		Assert.False (animator.GetBool ("jumping"));
		joystick.Move (new Vector2 (0, 0.5f));
		Assert.Equal (0.5f, animator.GetFloat ("move_speed"));

		var capsule = pet.GetComponent<CapsuleCollider> ();
		// A punch raises the capsule to 2.25 at once; 0.3 s later it is back at 2.
		pet.GetComponent<RigidbodyFPSController> ().Punch ();
		Assert.Equal (2.25f, capsule.height);
		Assert.True (animator.GetBool ("trigger_punch"));
		Host.Run (0.3f);
		Assert.Equal (2, capsule.height);
	}

	[Fact]
	public void JoystickSwitchMakesTheVerticalSpeedPositive ()
	{
		// The object is built while inactive, so JoystickSwitch finds the stick as soon as the
		// object wakes.
		GameObject controls = Asleep ("Controls");
		var joystick = Make<EasyJoystick> ("Stick", controls);
		joystick.speed = new Vector2 (2, -3);
		controls.AddComponent<JoystickSwitch> ();
		controls.SetActive (true);
		Host.Step ();

		// The speed of -3 on y is flipped to 3, and x stays at 2.
		Assert.Equal (3, joystick.speed.y);
		Assert.Equal (2, joystick.speed.x);
	}

	[Fact]
	public void SceneEffectsAnimateTheirObjects ()
	{
		GameObject idle = Asleep ("Idler");
		idle.AddComponent<Animation> ().AddClip (new AnimationClip (), "B_idle_loop");
		idle.AddComponent<AnimSpeed> ();
		idle.SetActive (true);
		var bounce = Make<BounceUpDown> ("Balloon");
		var locked = Make<LockX> ("Sign");
		locked.transform.localEulerAngles = new Vector3 (10, 20, 30);
		GameObject sparks = Asleep ("Sparks");
		var particles = sparks.AddComponent<ParticleSystem> ();
		// The particles stay stopped for the first second and are playing by 1.1 s.
		sparks.AddComponent<ParticleDelayStart> ().Delay = 1;
		sparks.SetActive (true);
		RenderSettings.ambientLight = new Color (0.2f, 0.2f, 0.2f, 1);
		Make<SetAmbient> ("Light");
		var pop = Make<TransformPop> ("Star");
		pop.transform.localScale = new Vector3 (2, 2, 2);
		// With a delay of 0.5 and a time of 0.5, the star holds scale zero and then grows back to
		// (2,2,2) by about 1.1 s.
		pop.Time = 0.5f;
		pop.Delay = 0.5f;
		var arrow = Make<WaypointArrow> ("Arrow");
		arrow.Waypoint = Make ("Goal").transform;
		// The goal sits at (10,0,10) from the origin, so the arrow's yaw is atan2(10,10) = 45
		// degrees.
		arrow.Waypoint.position = new Vector3 (10, 0, 10);

		Host.Step (0.02f);
		Assert.InRange (idle.GetComponent<Animation> () ["B_idle_loop"].speed, 0.5f, 1.2f);
		// LockX zeroes only z: (10,20,30) becomes (10,20,0).
		Assert.Equal (new Vector3 (10, 20, 0), locked.transform.localEulerAngles);
		Assert.False (particles.isPlaying);
		// SetAmbient lifts an ambient red of 0.2 to 0.3.
		Assert.Equal (0.3f, RenderSettings.ambientLight.r, 4);
		Assert.Equal (Vector3.zero, pop.transform.localScale);
		Assert.Equal (45, arrow.transform.eulerAngles.y, 2);

		Host.Run (0.98f);
		// The balloon peaks at about y = 10 near 1 s and reaches about -10 near 2 s, checked to
		// whole units.
		Assert.Equal (10, bounce.transform.localPosition.y, 0);
		Host.Run (0.1f);
		Assert.True (particles.isPlaying);
		Assert.Equal (new Vector3 (2, 2, 2), pop.transform.localScale);
		Host.Run (0.9f);
		Assert.Equal (-10, bounce.transform.localPosition.y, 0);
	}

	[Fact]
	public void CollisionsRepelExplodeAndStartAChase ()
	{
		Game game = LoadHouse ();
		GameObject pet = GameObject.Find ("CharController");
		pet.GetComponent<Rigidbody> ().velocity = Vector3.zero;
		Make<WallColliderRepel> ("Wall").gameObject.SendMessage ("OnCollisionEnter", new Collision (pet));
		// A wall hit sets the pet's velocity to (0,0,-400).
		Assert.Equal (new Vector3 (0, 0, -400), pet.GetComponent<Rigidbody> ().velocity);

		Make<ExploderObject> ("ExplodeHandler");
		GameObject mum = Make ("Mum");
		Make ("Surprised", Make<Emoticon> ("Emoticon", mum).gameObject).SetActive (false);
		GameObject vase = Make ("Vase2");
		vase.AddComponent<ExplodeCollide> ();
		vase.AddComponent<EmotionTrigger> ().CharactersToEmote [0] = mum;
		GameObject floor = Make ("Floor", null, "Floor");
		Host.Step ();
		vase.SendMessage ("OnCollisionEnter", new Collision (floor));
		Host.Step ();
		// Unity's Object bool conversion is true while the vase lives; a floor hit one step after
		// it wakes leaves the vase intact.
		Assert.True (vase);
		Host.Run (2);
		vase.SendMessage ("OnCollisionEnter", new Collision (floor));
		Host.Step ();
		// The same hit after 2 more seconds destroys the vase. GameObject.Find then returns the
		// Surprised child that was made inactive, so the emoticon has been shown.
		Assert.False (vase);
		Assert.NotNull (GameObject.Find ("Surprised"));

		var area = Make<AnimalChaseArea> ("ChaseArea");
		area.FollowingObject = Make<AIFollow> ("Goose");
		game.ExclamationLabel = Make ("Exclamation");
		area.gameObject.SendMessage ("OnTriggerEnter", pet.GetComponent<Collider> ());
		// Entering the area turns following on; leaving turns it off and hides the exclamation
		// label.
		Assert.True (area.FollowingObject.FollowEnabled);
		area.gameObject.SendMessage ("OnTriggerExit", pet.GetComponent<Collider> ());
		Assert.False (area.FollowingObject.FollowEnabled);
		Assert.False (game.ExclamationLabel.activeSelf);
	}
}
