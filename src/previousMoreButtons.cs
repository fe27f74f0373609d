/*
 * Shows the first two child buttons only while the cars panel is active, checked every frame.
 */
using UnityEngine;

public class previousMoreButtons : MonoBehaviour {

	public GameObject carsPanel;
	GameObject b1,b2;

	void Start () {
		b1=transform.GetChild(0).gameObject;
		b2=transform.GetChild(1).gameObject;

	}
	
	void Update () {
		b1.SetActive(carsPanel.GetActive());
		b2.SetActive(carsPanel.GetActive());
	}
}
