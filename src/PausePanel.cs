using UnityEngine;

public class PausePanel : MonoBehaviour {

	public GameObject panel;

	// Sent by options_script when the pause button is pressed.
	void Activate () {
		panel.SetActive(true);
	}
}
