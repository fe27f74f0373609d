/*
 * Keeps this UI button disabled for three seconds after start, then enables it.
 */
using UnityEngine;

public class disableBackButton : MonoBehaviour {
	
	float delay;
	
	void Start () {
		GetComponent<UnityEngine.UI.Button>().interactable=false;
	}
	
	
	void Update () {
		if(delay<100)
			delay+=Time.deltaTime;
		if(delay>=3)
		{
			GetComponent<UnityEngine.UI.Button>().interactable=true;
			// Setting delay to 150 keeps it above 100, so it stops growing.
			delay=150;
		}
	}
}
