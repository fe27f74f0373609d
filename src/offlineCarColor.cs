using UnityEngine;

public class offlineCarColor : MonoBehaviour {

	public static int car=1;

	void Start () {
		// The garage saves each car's colour under "carColor" plus its number; "1,1,1" until one is saved.
		CarColor.setMeshColor(gameObject,PlayerPrefs.GetString("carColor"+PlayerPrefs.GetInt("car",1),"1,1,1"),car);
	}

	
	void Update () {
	
	}
}
