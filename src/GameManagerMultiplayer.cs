using UnityEngine;
using System.Collections;

/// <summary>
/// Starts the multiplayer scene: connects under the login name, joins a room, sets the local
/// player's properties and spawns the chosen car.
/// </summary>
public class GameManagerMultiplayer : MonoBehaviour {

	public enum GameMode{FreeRoam, Zombie, CheckPointRace}

	public static GameManagerMultiplayer instance;
	public static int car=1;
	public static GameObject myCar;
	public static int showads;
	// The ordinal suffix for each place a race score can reach, e.g. 2 gives "nd".
	public static string[] ordinalSuffixes={"th","st","nd","rd","th","th","th","th","th","th","th","th","th","th","th","th","th","th","th","th","th"};
	public GameMode gameMode;

	void Awake () {
		instance=this;
	}

	IEnumerator Start () {
		PhotonNetwork.playerName=loginScreen.name;
		PhotonNetwork.ConnectUsingSettings("1");
		while(!PhotonNetwork.connected) yield return null;
		PhotonNetwork.JoinRandomRoom();
		while(!PhotonNetwork.inRoom) yield return null;

		// onlinePlayer reads CC and CM when the car spawns, and IC when it infects.
		PhotonNetwork.player.SetCustomProperties(new ExitGames.Client.Photon.Hashtable(){{"CC",PlayerPrefs.GetString("carColor"+car,"1,1,1")},{"CM",car},{"IC",0}});
		if(gameMode==GameMode.Zombie)
		{
			// The room's first player starts as the zombie (IF 2); everyone else is a survivor.
			bool first=PhotonNetwork.playerList.Length==1;
			ScoreExtensions.SetScore(PhotonNetwork.player,first?1:100);
			PhotonNetwork.player.SetCustomProperties(new ExitGames.Client.Photon.Hashtable(){{"IF",first?2:0}});
		}
		myCar=PhotonNetwork.Instantiate("Car"+car,transform.position,Quaternion.identity,0);
	}
}
