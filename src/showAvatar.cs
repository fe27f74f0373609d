/*
 * Shows this avatar image only while in a Photon room that has at least number players. For
 * example, number 3 stays hidden with two players. The visible flag means the Image is only
 * changed when its state must flip.
 */
using UnityEngine;

public class showAvatar : MonoBehaviour {

	public int number;
	bool visible=true;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(visible&&!PhotonNetwork.inRoom)
		{
			GetComponent<UnityEngine.UI.Image>().enabled=false;
			visible=false;
		}
		else if(PhotonNetwork.inRoom)
		{
			if(number<=PhotonNetwork.playerList.Length&&!visible)
			{
				GetComponent<UnityEngine.UI.Image>().enabled=true;
				visible=true;
			}
			else if(visible&&number>PhotonNetwork.playerList.Length)
			{
				GetComponent<UnityEngine.UI.Image>().enabled=false;
				visible=false;
			}
		}
	}
}
