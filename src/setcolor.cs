/*
 * Holds a color string; Start only waits half a second.
 */
using UnityEngine;
using System.Collections;

public class setcolor : MonoBehaviour {

	public string color;

	IEnumerator Start()
	{
		yield return new WaitForSeconds(0.5f);

	}

	
	void Update () {

	}
}
