using UnityEngine;

public class offlineCarColor : MonoBehaviour {

	public static int car=1;

	void Start () {
		// Falls back to "1,1,1" when no carColor has been saved yet.
		CarColor.setMeshColor(gameObject,PlayerPrefs.GetString("carColor","1,1,1"),car);
	}

	
	void Update () {
	
	}
}
