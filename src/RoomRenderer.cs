/*
 * Shows only the room whose floor the player last touched, but only in the listed scenes. In any
 * other scene it destroys itself. One second after start it hides every room except the initial
 * one, along with the time trial object. From then on, touching a floor switches rooms, with
 * hallway floors handled as a special case.
 */
using System.Linq;
using System;
using UnityEngine;
using System.Collections.Generic;

public class RoomRenderer : MonoBehaviour
{

	public bool UseRoomRenderer = true;

	public GameObject InitialRoom;
	public List<GameObject> Rooms;

	public List<GameObject> Floors;

	public GameObject TimeTrial;

	string CurrentRoom;

	public bool HideRoomsNamesOnStart = true;
	GameObject[] DoorTexts;

	private List<string> RoomNames = new List<string>();

	static string[] ScenesUsedIn = new string[] { "Game", "Classroom" };

	private void Start()
	{
		if (!ScenesUsedIn.Contains(Application.loadedLevelName))
		{
			Destroy(this);
			return;
		}
		if (UseRoomRenderer)
		{
			DoorTexts = GameObject.FindGameObjectsWithTag("DoorText");
			if (Rooms != null && Rooms.Count > 0)
			{
				Rooms.ForEach(r => RoomNames.Add(r.name));
			}
			Invoke("HideAllRooms", 1f);

			if (HideRoomsNamesOnStart)
				DoorTexts.ToList().ForEach(d => d.SetActive(false));
		}
	}

	/// <summary>
	/// This stays false until HideAllRooms runs, so floor contacts in the first second are ignored.
	/// </summary>
	bool Loaded;
	void HideAllRooms()
	{
		foreach (GameObject r in Rooms)
		{
			if (InitialRoom != r)
			{
				r.SetActive(false);
			}
		}
		if (TimeTrial)
		{
			TimeTrial.SetActive(false);
		}
		Loaded = true;
	}

	void OnCollisionEnter(Collision collision)
	{
		// Comparing against CurrentRoom skips repeated contacts with the same floor.
		if (collision.gameObject.tag == "Floor" && Loaded && CurrentRoom != collision.gameObject.name)
		{
			CurrentRoom = collision.gameObject.name;
			// The room name is the floor's name minus "Floor", so "KitchenFloor" maps to
			// "Kitchen".
			var roomName = CurrentRoom.Replace("Floor", string.Empty);
			if (roomName == "Hallway" || roomName == "HallwayRun")
			{
				if (TimeTrial)
				{
					TimeTrial.SetActive(true);
				}
				DoorTexts.ToList().ForEach(d => d.SetActive(true));
				// Every room whose name contains "Hallway" is shown, and rooms already active stay
				// active.
				foreach (GameObject r in Rooms)
				{
					if (r.name.Contains("Hallway"))
					{
						r.SetActive(true);
					}
				}
			}
			else
			{
				// Exactly the room named roomName is shown and all others are hidden; if no name
				// matches, every room is hidden.
				foreach (GameObject r in Rooms)
				{
					if (r.name == roomName)
					{
						Debug.Log(string.Format("Activate {0}", r.name));
						r.SetActive(true);
					}
					else
					{
						Debug.Log(string.Format("Deactivate {0}", r.name));
						r.SetActive(false);
					}
				}
				DoorTexts.ToList().ForEach(d => d.SetActive(false));
			}
		}
	}

	private void LoadAllRooms()
	{
		Rooms.ForEach(r => r.SetActive(true));
	}
}
