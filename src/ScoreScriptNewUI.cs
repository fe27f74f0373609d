/*
 * UI Text version of ScoreScript's display.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreScriptNewUI : MonoBehaviour
{
	public static int scoreCount;

	private void Start()
	{
		ScoreScriptNewUI.scoreCount = 0;
	}

	private void Update()
	{
		// Copied from ScoreScript every frame, so the reset in Start lasts only until the first
		// Update.
		ScoreScriptNewUI.scoreCount = ScoreScript.scoreCount;
		if (!PhotonNetwork.connected)
		{
			this.GetComponent<Text>().text = ScoreScriptNewUI.scoreCount.ToString();
		}
		else
		{
			this.GetComponent<Text>().text = PhotonNetwork.player.GetScore().ToString();
		}
	}
}
