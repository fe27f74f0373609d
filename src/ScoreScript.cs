/*
 * Shows the score each frame: the static local count offline, or the Photon player's score when
 * connected.
 */
using UnityEngine;

public class ScoreScript : MonoBehaviour
{
	public static int scoreCount;

	private void Start()
	{
		ScoreScript.scoreCount = 0;
	}

	private void Update()
	{
		if (!PhotonNetwork.connected)
		{
			this.GetComponent<GUIText>().text = ScoreScript.scoreCount.ToString();
		}
		else
		{
			this.GetComponent<GUIText>().text = PhotonNetwork.player.GetScore().ToString();
		}
	}
}
