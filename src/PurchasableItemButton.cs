using UnityEngine;

public class PurchasableItemButton : MonoBehaviour {

	public string id;
	public int coinsprice;
	public int car;
	// Owned from the scene, or once PlayerPrefs holds more than 0 under id.
	public bool purchased;

	void Update () {
		if(PlayerPrefs.GetInt(id,0)>0)
			purchased=true;
	}
}
