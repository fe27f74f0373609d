using UnityEngine;

public class EndGameScript : MonoBehaviour
{
	void Start()
	{
		// A 1500-pixel-wide screen gives font size 100.
		this.GetComponent<GUIText>().fontSize = Screen.width / 15;
	}

	void Update()
	{
		// Shown only while HBBack holds the bust meter at its 0.99 cap.
		this.gameObject.SetActive(HBBack.barDisplay == 0.99f);
	}
}
