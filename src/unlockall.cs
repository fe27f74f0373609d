using UnityEngine;

public class unlockall : MonoBehaviour {

	public static bool unlockallS=false;

	// Use this for initialization
	void Start () {

	}

	/// <summary>
	/// A match sets a static flag that makes upgrades free until the app restarts.
	/// </summary>
	public void unlockallF(string s)
	{
		if(s=="unlockall123") unlockallS=true;
	}
	// Update is called once per frame
	void Update () {
		
	}
}
