using UnityEngine;

public class LeaderboardHL : MonoBehaviour {

	public static bool showed;
	public GameObject leaderboard;

	void Update () {
		showed=leaderboard.GetActive();
	}
}
