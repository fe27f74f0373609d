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
		// The text shows only while HBBack holds the bust meter at its 0.99 cap; the object stays
		// active so that this keeps running.
		this.GetComponent<GUIText>().enabled = HBBack.barDisplay == 0.99f;
	}
}
