/*
 * Sets this object's Button interactable state every frame from the saved "car" preference: the
 * chosen flag gives a default state, and a match in carNumber inverts it.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlockDecals : MonoBehaviour {

	public bool blockIfCarIsNot;
	public bool blockIfCarIs;
	public int[] carNumber;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (blockIfCarIsNot) {
			GetComponent<Button>().interactable = false;		
		}
		else if (blockIfCarIs) {
			GetComponent<Button>().interactable = true;
		}

		for (int i = 0; i < carNumber.Length; i++) {
			// The preference is read on each pass and defaults to 1; with neither flag set, the
			// button state is never changed.
			if (carNumber [i] == PlayerPrefs.GetInt ("car", 1)) {
				if (blockIfCarIsNot) {
					GetComponent<Button>().interactable = true;		
				}
				else if (blockIfCarIs) {
					GetComponent<Button>().interactable = false;
				}
			}
		}
	}
}
