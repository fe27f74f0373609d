/*
 * Wipes every saved PlayerPrefs key whenever eraseAll is called.
 */
using UnityEngine;

public class erasedata : MonoBehaviour {
	

	void Start () {
	
	}

	public void eraseAll()
	{
		PlayerPrefs.DeleteAll();
	}
	
	void Update () {
	
	}
}
