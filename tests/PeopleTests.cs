/*
 * Loads the house and adds characters and interactive objects, then triggers each with Act and
 * advances the clock to check what the reaction changed. Objects whose fields must be set before
 * they start are built with Asleep and activated once wired. The level bar is read in sixtieths:
 * with MinLevelUnlock at 1, each counted reaction adds 10/60.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// People reacting to the pet, and the object interactions.
/// </summary>
public class PeopleTests : EngineTest
{
	[Fact]
	public void PeopleReactToThePetAndEachCountsOnce ()
	{
		BoyBehavior boy = null;
		DogWalkBehavior walker = null;
		GameObject dog = null;
		// LoadHouse runs this callback to add the test's own objects inside the loaded scene.
		Game game = LoadHouse (() => {
			GameObject g = Asleep ("Boy", HandleObjectAction.PopupObjectTag);
			g.AddComponent<BoxCollider> ();
			g.AddComponent<Animator> ();
			boy = g.AddComponent<BoyBehavior> ();
			boy.RemoteControl = Make ("RemoteControl", g);
			boy.Book = Make ("Book", g);
			boy.Tank = Make ("Tank", g);
			boy.Tank.AddComponent<SplineAnimator> ();
			boy.Chair = Make ("Chair", g).transform;
			g.SetActive (true);

			walker = Actionable ("Walker").AddComponent<DogWalkBehavior> ();
			walker.DogLead = Make ("Lead", walker.gameObject);
			walker.WalkSpline = walker.gameObject.AddComponent<SplineAnimator> ();
			dog = walker.Dog = Make ("Dog");
			dog.AddComponent<Animator> ();
			dog.AddComponent<MoveToPointInteraction> ().TargetPoint = Make ("Park").transform;
			dog.GetComponent<MoveToPointInteraction> ().TargetPoint.position = new Vector3 (10, 0, 0);

			Actionable ("Pupil").AddComponent<BoyClassroomBehavior> ().transform.position = new Vector3 (1, 1.5f, 2);
		});
		game.MinLevelUnlock = 1;

		// Acting on the boy twice moves the bar to 10/60, not 20/60, so each person counts once;
		// the remote and book end up hidden.
		Act ("Boy");
		Act ("Boy");
		Assert.Equal (10f / 60, game.LevelCompleteBar.fillAmount, 4);
		Assert.False (boy.RemoteControl.activeSelf || boy.Book.activeSelf);

		Act ("Walker");
		// The walker stops its spline, drops the lead and has its tag cleared to Untagged. The dog
		// gets the runaway trigger and is at its (10,0,0) target after 3.1 s.
		Assert.False (walker.WalkSpline.enabled);
		Assert.False (walker.DogLead.activeSelf);
		Assert.Equal ("Untagged", walker.tag);
		Assert.True (dog.GetComponent<Animator> ().GetBool ("trigger_runaway"));
		Host.Run (3.1f);
		Assert.Equal (new Vector3 (10, 0, 0), dog.transform.position);

		// The pupil, placed at height 1.5, drops to height 0 with x and z kept; the walker and
		// pupil bring the bar to 30/60.
		Act ("Pupil");
		Assert.Equal (new Vector3 (1, 0, 2), GameObject.Find ("Pupil").transform.position);
		Assert.Equal (30f / 60, game.LevelCompleteBar.fillAmount, 4);
	}

	[Fact]
	public void DadCheersAGoodPuttAndStopsPuttingWhenSpotted ()
	{
		LoadHouse ();
		GameObject ball = Host.Prefab (new GameObject ("GolfBall"));
		ball.AddComponent<Rigidbody> ();
		ball.AddComponent<GolfBall> ();
		ball.AddComponent<EmotionTrigger> ();
		GameObject g = Asleep ("Dad", HandleObjectAction.PopupObjectTag);
		g.AddComponent<BoxCollider> ();
		var dadAnimator = g.AddComponent<Animator> ();
		var dad = g.AddComponent<DadBehavior> ();
		dad.GolfBallPrefab = ball;
		dad.RoomObject = Make ("Lounge");
		dad.GolfClub = Make ("Club", g);
		dad.BallStartPoint = Make ("Tee");
		dad.BallStartPoint.transform.position = new Vector3 (5, 0, 0);
		g.SetActive (true);

		GolfBall putt = Object.FindObjectOfType<GolfBall> ();
		Assert.Equal (new Vector3 (5, 0, 0), putt.transform.position);
		// The spawned putt's trigger points at the dad while the prefab's entry stays null, so the
		// instance is filled in and the template is left alone.
		Assert.Same (g, putt.GetComponent<EmotionTrigger> ().CharactersToEmote [0]);
		Assert.Null (ball.GetComponent<EmotionTrigger> ().CharactersToEmote [0]);
		// After 2.1 s the dad has putted, and the ball rolls toward negative x away from the tee
		// at x 5.
		Host.Run (2.1f);
		Assert.True (dadAnimator.GetBool ("putter_trigger"));
		Assert.True (putt.GetComponent<Rigidbody> ().velocity.x < 0);

		putt.gameObject.SendMessage ("OnTriggerEnter", Make<BoxCollider> ("GolfHole"));
		Assert.True (dadAnimator.GetBool ("cheer_trigger"));

		// Disabling and re-enabling restarts the putting; 10.5 s later there are two balls.
		dad.enabled = false;
		dad.enabled = true;
		Host.Run (10.5f);
		Assert.Equal (2, Object.FindObjectsOfType<GolfBall> ().Length);

		// Once the dad is spotted, 12 s pass with his club hidden and no third ball.
		Act ("Dad");
		Host.Run (12);
		Assert.False (dad.GolfClub.activeSelf);
		Assert.Equal (2, Object.FindObjectsOfType<GolfBall> ().Length);
	}

	[Fact]
	public void InteractionsChangeTextTweenShadersAndRunTheirFollowOn ()
	{
		LoadHouse ();
		var change = Actionable ("Sign").AddComponent<ChangeTextInteraction> ();
		change.TextToChange = Make<Text> ("SignText");
		change.NewText = "Open";
		var glow = Make<ShaderPropertyInteraction> ("Glow");
		glow.ShaderMaterial = new Material ();
		glow.ShaderPropertyName = "_Glow";
		change.FollowOnInteraction = glow;
		var filter = Make<CameraFilterPack_Distortion_Dream2> ("Filter");
		filter.enabled = false;
		Actionable ("Coffee").AddComponent<CoffeeInteraction> ().CameraFilter = filter;
		Host.Step ();

		// The sign's text changes at once and then starts the glow tween. _Glow is near 0.5 at 0.5
		// s and exactly 1 after 1.1 s, so it reaches 1 within a second and stops there.
		Act ("Sign");
		Assert.Equal ("Open", change.TextToChange.text);
		Host.Run (0.5f);
		Assert.Equal (0.5f, glow.ShaderMaterial.GetFloat ("_Glow"), 1);
		Host.Run (0.6f);
		Assert.Equal (1, glow.ShaderMaterial.GetFloat ("_Glow"));

		// The coffee turns the filter on within 1.1 s and off again by 6.1 s.
		Act ("Coffee");
		Host.Run (1.1f);
		Assert.True (filter.enabled);
		Host.Run (5);
		Assert.False (filter.enabled);
	}

	[Fact]
	public void TheToyRocketFliesWhileWatchedAndScriptsCanBeSwitchedOff ()
	{
		LoadHouse ();
		var rig = Make<AutoCam> ("Multipurpose Camera Rig");
		GameObject rocket = Actionable ("Rocket");
		var body = rocket.AddComponent<Rigidbody> ();
		body.isKinematic = true;
		var flight = rocket.AddComponent<ToyRocketInteraction> ();
		flight.AutoCamPoint = Make ("RocketCam");
		var arrow = Make<WaypointArrow> ("Arrow");
		Actionable ("Switch").AddComponent<DisableScriptInteraction> ().Script = arrow;

		// The rocket becomes dynamic and the camera rig follows its AutoCamPoint. After 1 s it
		// moves along +z. By 5.1 s it is destroyed and the rig follows CharController again.
		Act ("Rocket");
		Assert.False (body.isKinematic);
		Assert.Same (flight.AutoCamPoint.transform, rig.Target);
		Host.Run (1);
		Assert.True (body.velocity.z > 0);
		Host.Run (4.1f);
		Assert.False (rocket);
		Assert.Same (GameObject.Find ("CharController").transform, rig.Target);

		Act ("Switch");
		// Removing the script takes one step, because Unity's Destroy takes effect after the
		// frame.
		Host.Step ();
		Assert.Null (GameObject.Find ("Arrow").GetComponent<WaypointArrow> ());
	}
}
