// Stand-in for Photon networking: one in-process room, with PhotonHost for the other players' part.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ExitGames.Client.Photon
{
	public class Hashtable : Dictionary<object, object>
	{
		// A missing key reads null.
		public new object this[object key]
		{
			get { object v; return TryGetValue(key, out v) ? v : null; }
			set { base[key] = value; }
		}
	}
}

namespace Photon
{
	public class PunBehaviour : MonoBehaviour
	{
		public virtual void OnPhotonInstantiate(PhotonMessageInfo info) { }
	}
}

public class PhotonMessageInfo { }

public class PunRPC : Attribute { }

public enum PhotonTargets { AllBuffered }

public class PhotonPlayer
{
	public string name;
	public ExitGames.Client.Photon.Hashtable customProperties = new ExitGames.Client.Photon.Hashtable();

	public void SetCustomProperties(ExitGames.Client.Photon.Hashtable properties)
	{
		foreach (KeyValuePair<object, object> p in properties) customProperties[p.Key] = p.Value;
	}
}

public static class ScoreExtensions
{
	public static int GetScore(this PhotonPlayer player)
	{
		object s = player.customProperties["score"];
		return s == null ? 0 : (int)s;
	}

	public static void SetScore(this PhotonPlayer player, int score)
	{
		player.SetCustomProperties(new ExitGames.Client.Photon.Hashtable() { { "score", score } });
	}

	public static void AddScore(this PhotonPlayer player, int score) { SetScore(player, GetScore(player) + score); }
}

public class PhotonView : MonoBehaviour
{
	public PhotonPlayer owner;
	public bool isMine { get { return owner == PhotonNetwork.player; } }
	public bool isOwnerActive { get { return Array.IndexOf(PhotonNetwork.playerList, owner) >= 0; } }

	// Every client of this room is this process, so the call runs here.
	public void RPC(string methodName, PhotonTargets target)
	{
		gameObject.SendMessage(methodName);
	}
}

public static class PhotonNetwork
{
	public static bool connected;
	public static bool inRoom;
	public static string playerName = "";
	public static PhotonPlayer player = new PhotonPlayer();
	public static PhotonPlayer[] playerList = new PhotonPlayer[0];

	public static void ConnectUsingSettings(string gameVersion)
	{
		player = new PhotonPlayer { name = playerName };
		connected = true;
	}

	// Joins the one room there is, or opens it.
	public static void JoinRandomRoom()
	{
		inRoom = true;
		List<PhotonPlayer> list = new List<PhotonPlayer>(playerList);
		list.Add(player);
		playerList = list.ToArray();
	}

	public static void Disconnect()
	{
		connected = inRoom = false;
		playerList = new PhotonPlayer[0];
	}

	public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group)
	{
		return PhotonHost.Spawn(player, prefabName, position);
	}

	public static void Destroy(GameObject go) { UnityEngine.Object.Destroy(go); }
}

// The other clients' part, which the room's server and their games would do.
public static class PhotonHost
{
	public static PhotonPlayer Join(string name)
	{
		PhotonPlayer p = new PhotonPlayer { name = name };
		List<PhotonPlayer> list = new List<PhotonPlayer>(PhotonNetwork.playerList);
		list.Add(p);
		PhotonNetwork.playerList = list.ToArray();
		return p;
	}

	public static void Leave(PhotonPlayer p)
	{
		PhotonNetwork.playerList = Array.FindAll(PhotonNetwork.playerList, q => q != p);
	}

	// A car as it arrives from its owner: a copy of the prefab, owned by that player, told of its instantiation before Start.
	public static GameObject Spawn(PhotonPlayer owner, string prefabName, Vector3 position)
	{
		GameObject go = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(prefabName), position, Quaternion.identity);
		PhotonView view = go.GetComponent<PhotonView>() ?? go.AddComponent<PhotonView>();
		view.owner = owner;
		foreach (Component c in go.components)
			if (c is Photon.PunBehaviour) ((Photon.PunBehaviour)c).OnPhotonInstantiate(new PhotonMessageInfo());
		return go;
	}
}
