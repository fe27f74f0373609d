using UnityEngine;
using System.Collections;

public class RespawnManager : MonoBehaviour {

	public static bool busted;

	// Sets the car back upright where it stands, keeping its heading.
	IEnumerator TiltMonitor () {
		transform.eulerAngles=new Vector3(0,transform.eulerAngles.y,0);
		yield break;
	}
}
