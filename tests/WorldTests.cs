/*
 * Checks RedirectCheck against a local HTTP server that returns a fixed config body, then checks
 * which rooms RoomRenderer shows as the pet moves between floors. The redirect test frees a port,
 * serves one response from it and steps the scene until RedirectCheck logs an outcome.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// The redirect check over HTTP, and which rooms are shown.
/// </summary>
public class WorldTests : EngineTest
{
	[Theory]
	[InlineData ("redirect=true", true)]
	[InlineData ("redirect=false", false)]
	public void TheConfigDecidesWhetherTheRedirectPanelShows (string config, bool redirect)
	{
		// Binding port 0 makes the operating system choose a free port; the listener is stopped so
		// HttpListener can take the same port.
		var probe = new TcpListener (IPAddress.Loopback, 0);
		probe.Start ();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop ();
		using (var server = new HttpListener ()) {
			server.Prefixes.Add (string.Format ("http://127.0.0.1:{0}/", port));
			server.Start ();
			// A single BeginGetContext answers only the first request, with the config body.
			server.BeginGetContext (result => {
				HttpListenerContext context = server.EndGetContext (result);
				byte[] body = Encoding.UTF8.GetBytes (config);
				context.Response.OutputStream.Write (body, 0, body.Length);
				context.Response.Close ();
			}, null);

			GameObject root = Asleep ("Menu");
			Make ("JumpButton", root);
			Make ("Move_Turn_Joystick", root);
			var check = Make<RedirectCheck> ("RedirectCheck", root);
			check.RedirectPanel = Make ("RedirectPanel", root);
			check.ConfigURL = string.Format ("http://127.0.0.1:{0}/config.txt", port);
			root.SetActive (true);
			// The response arrives on another thread, so the loop steps and sleeps 10 ms for up to
			// 500 rounds, about 5 s, until either log line appears.
			for (int i = 0; i < 500 && !Logged ("Redirect Frame") && !Logged ("WWW Ok!"); i++) {
				Host.Step ();
				Thread.Sleep (10);
			}

			// With redirect=true the panel shows and both controls are removed; with false, all
			// three stay as they were.
			Assert.Equal (redirect, check.RedirectPanel.activeSelf);
			Assert.Equal (redirect, GameObject.Find ("JumpButton") == null);
			Assert.Equal (redirect, GameObject.Find ("Move_Turn_Joystick") == null);
		}
	}

	[Fact]
	public void OnlyTheRoomThePetStandsInIsShown ()
	{
		// Both scene names build the same objects, yet after loading Beach no RoomRenderer is
		// expected.
		Host.Scenes ["Game"] = Host.Scenes ["Beach"] = () => {
			var rooms = Make<RoomRenderer> ("Pet");
			rooms.Rooms = new System.Collections.Generic.List<GameObject> { Make ("Kitchen"), Make ("Lounge"), Make ("Hallway") };
			rooms.InitialRoom = rooms.Rooms [0];
			rooms.TimeTrial = Make ("TimeTrial");
			Make ("KitchenDoor", null, "DoorText");
		};
		Host.Load ("Game");
		Host.Step ();
		var renderer = Object.FindObjectOfType<RoomRenderer> ();
		// The door text is hidden at once; after 1.1 s only the initial Kitchen is shown, with the
		// other rooms and TimeTrial hidden.
		Assert.Null (GameObject.Find ("KitchenDoor"));
		Host.Run (1.1f);
		Assert.NotNull (GameObject.Find ("Kitchen"));
		Assert.Null (GameObject.Find ("Lounge"));
		Assert.Null (GameObject.Find ("TimeTrial"));

		// Landing on a Floor-tagged object shows Lounge and hides Kitchen; the hallway floor then
		// shows Hallway, TimeTrial and the door text, with Lounge still shown.
		renderer.SendMessage ("OnCollisionEnter", new Collision (Make ("LoungeFloor", null, "Floor")));
		Assert.NotNull (GameObject.Find ("Lounge"));
		Assert.Null (GameObject.Find ("Kitchen"));

		renderer.SendMessage ("OnCollisionEnter", new Collision (Make ("HallwayFloor", null, "Floor")));
		Assert.NotNull (GameObject.Find ("Hallway"));
		Assert.NotNull (GameObject.Find ("Lounge"));
		Assert.NotNull (GameObject.Find ("TimeTrial"));
		Assert.NotNull (GameObject.Find ("KitchenDoor"));

		Host.Load ("Beach");
		Host.Step ();
		Assert.Null (Object.FindObjectOfType<RoomRenderer> ());
	}
}
