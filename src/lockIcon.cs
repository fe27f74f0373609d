/*
 * Shows this lock image only while the parent item is not purchased, rechecked every frame.
 */
using UnityEngine;

public class lockIcon : MonoBehaviour {

	void Start () {
	}

	void Update () {
		GetComponent<UnityEngine.UI.Image>().enabled=!transform.parent.GetComponent<PurchasableItemButton>().purchased;
	}
}
