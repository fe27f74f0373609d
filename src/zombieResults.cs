/*
 * Builds the zombie-round score breakdown for the player whose name matches this entry's name
 * text. It reads that player's IF and IC custom properties. Infected players, with IF above 0, get
 * a start-zombie line when IF is 2 and a win line when zombiesWin is set, plus infections times 3.
 * Players with IF of 0 get the survivor line, and every player with IF set gets Bonus: 1.
 */
using UnityEngine;

public class zombieResults : MonoBehaviour {
	public GameObject resultPanel;
	public static bool showResults=false;
	public static bool zombiesWin;
	PlayerInfo playerInfo;

	void Start () {
		// The result panel starts hidden unless showResults was already set.
		if(!showResults)resultPanel.SetActive(false);
		playerInfo=GetComponentInParent<PlayerInfo>();
	}
	
	void Update () {
		if(playerInfo.nameText!=null)
		{
			for(int i=0;i<PhotonNetwork.playerList.Length;i++)
			{
				if(PhotonNetwork.playerList[i].name==playerInfo.nameText.text)
				{
					string s=string.Empty;
					// A player without an IF property gets empty text.
					if(PhotonNetwork.playerList[i].customProperties["IF"]!=null)
					{
						if((int)PhotonNetwork.playerList[i].customProperties["IF"]>0)
						{

							if(zombiesWin)
							{
								if((int)PhotonNetwork.playerList[i].customProperties["IF"]==2)
									s+="Start Zombie: "+10+"\n";
								
								s+="Zombies Win: "+5+"\n";
							}

							if(PhotonNetwork.playerList[i].customProperties["IC"]!=null)
								s+="Infected: "+(int)PhotonNetwork.playerList[i].customProperties["IC"]+" x 3\n";
						}
						else
						{
							s+="Survivor: 10\n";
						}
						
						s+="Bonus: 1";
					}

					

					

					GetComponent<UnityEngine.UI.Text>().text=s;


				}
			}

		}
	}
}
