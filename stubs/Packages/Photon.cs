// Stand-in for Photon Unity Networking (PUN Classic) and Photon's Hashtable. Photon is a game's
// server and is not rebuilt: there is one room on this machine that a host joins (JoinRoom) and may
// add players to (AddPlayer). RPCs to All* run now on this machine, Others* reach no one here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Hashtable = ExitGames.Client.Photon.Hashtable;

namespace ExitGames.Client.Photon
{
	/// <summary>A missing key reads as null.</summary>
	public class Hashtable : Dictionary<object, object>
	{
		public new object this [object key] {
			get {
				object value;
				return TryGetValue (key, out value) ? value : null;
			}
			set { base [key] = value; }
		}
	}
}

public enum PhotonTargets
{
	All,
	Others,
	MasterClient,
	AllBuffered,
	OthersBuffered,
	AllViaServer,
	AllBufferedViaServer
}

[AttributeUsage (AttributeTargets.Method)]
public class PunRPC : Attribute
{
}

public class PhotonPlayer
{
	public PhotonPlayer (int id, string nickName)
	{
		ID = id;
		NickName = nickName;
	}

	public int ID { get; private set; }

	public string NickName { get; set; }

	public Hashtable CustomProperties { get; } = new Hashtable ();

	public override string ToString ()
	{
		return string.Format ("#{0} '{1}'", ID, NickName);
	}
}

/// <summary>A player's score, kept in the player's properties as PUN keeps it.</summary>
public static class PunPlayerScores
{
	public const string PlayerScoreProp = "score";

	public static int GetScore (this PhotonPlayer player)
	{
		object score = player.CustomProperties [PlayerScoreProp];
		return score is int ? (int)score : 0;
	}

	public static void SetScore (this PhotonPlayer player, int newScore)
	{
		player.CustomProperties [PlayerScoreProp] = newScore;
	}

	public static void AddScore (this PhotonPlayer player, int scoreToAddToCurrent)
	{
		player.SetScore (player.GetScore () + scoreToAddToCurrent);
	}
}

public class Room
{
	public Room (string name)
	{
		Name = name;
	}

	public string Name { get; private set; }

	public Hashtable customProperties { get; } = new Hashtable ();

	/// <summary>Merges the properties, then calls OnPhotonCustomRoomPropertiesChanged on every MonoBehaviour.</summary>
	public void SetCustomProperties (Hashtable propertiesToSet, Hashtable expectedValues = null, bool webForward = false)
	{
		foreach (KeyValuePair<object, object> property in propertiesToSet) {
			customProperties [property.Key] = property.Value;
		}
		Host.Broadcast ("OnPhotonCustomRoomPropertiesChanged", propertiesToSet);
	}
}

public static class PhotonNetwork
{
	static readonly List<PhotonPlayer> players = new List<PhotonPlayer> ();
	static float joinedAt;

	static PhotonNetwork ()
	{
		Host.Resetting += Reset;
		Reset ();
	}

	static void Reset ()
	{
		players.Clear ();
		room = null;
		connected = false;
		player = new PhotonPlayer (1, string.Empty);
	}

	public static PhotonPlayer player { get; private set; }

	public static PhotonPlayer[] playerList { get { return players.ToArray (); } }

	public static PhotonPlayer[] otherPlayers { get { return players.Where (p => p != player).ToArray (); } }

	public static Room room { get; private set; }

	public static bool connected { get; private set; }

	/// <summary>The first player in the room is its master.</summary>
	public static bool isMasterClient { get { return room != null && players.FirstOrDefault () == player; } }

	/// <summary>Unscaled seconds since this player joined; 0 outside a room.</summary>
	public static double time { get { return room == null ? 0 : Time.unscaledTime - joinedAt; } }

	/// <summary>Joins (or opens) the room on this machine and calls OnJoinedRoom on every MonoBehaviour.</summary>
	public static bool JoinRoom (string roomName)
	{
		connected = true;
		if (room == null) {
			room = new Room (roomName);
		}
		players.Add (player);
		joinedAt = Time.unscaledTime;
		Host.Broadcast ("OnJoinedRoom");
		return true;
	}

	/// <summary>Another player enters the room, as from another machine.</summary>
	public static PhotonPlayer AddPlayer (string nickName)
	{
		var other = new PhotonPlayer (players.Concat (new[] { player }).Max (p => p.ID) + 1, nickName);
		players.Add (other);
		Host.Broadcast ("OnPhotonPlayerConnected", other);
		return other;
	}

	public static void LeaveRoom ()
	{
		room = null;
		players.Clear ();
		Host.Broadcast ("OnLeftRoom");
	}

	public static void Disconnect ()
	{
		room = null;
		players.Clear ();
		connected = false;
	}
}

public class PhotonView : MonoBehaviour
{
	/// <summary>The actor that owns this view; 0 is a scene object, owned by the master.</summary>
	public int ownerId;
	public List<Component> ObservedComponents = new List<Component> ();

	public bool isMine {
		get { return ownerId == PhotonNetwork.player.ID || ownerId == 0 && PhotonNetwork.isMasterClient; }
	}

	/// <summary>Runs the [PunRPC] method of that name on this object's MonoBehaviours when the target includes this machine.</summary>
	public void RPC (string methodName, PhotonTargets target, params object[] parameters)
	{
		if (target == PhotonTargets.Others || target == PhotonTargets.OthersBuffered || target == PhotonTargets.MasterClient && !PhotonNetwork.isMasterClient) {
			return;
		}
		bool found = false;
		foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour> ().ToArray ()) {
			MethodInfo method = Host.Method (behaviour.GetType (), methodName);
			if (method != null && method.IsDefined (typeof(PunRPC), true)) {
				found = true;
				Host.Invoke (behaviour, method, parameters);
			}
		}
		if (!found) {
			Debug.LogError (string.Format ("PhotonView on {0} has no [PunRPC] method {1}", name, methodName));
		}
	}
}

[Serializable]
public class PhotonTransformViewPositionModel
{
	public bool SynchronizeEnabled;
}

[Serializable]
public class PhotonTransformViewRotationModel
{
	public bool SynchronizeEnabled;
}

public class PhotonTransformView : MonoBehaviour
{
	public PhotonTransformViewPositionModel m_PositionModel = new PhotonTransformViewPositionModel ();
	public PhotonTransformViewRotationModel m_RotationModel = new PhotonTransformViewRotationModel ();
}

public class PhotonAnimatorView : MonoBehaviour
{
}
