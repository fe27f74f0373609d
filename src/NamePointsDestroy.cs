using UnityEngine;

public class NamePointsDestroy : MonoBehaviour {

	public GameObject parentCar;

	// The label goes once its car is gone.
	void Update () {
		if(parentCar==null)
			Destroy(gameObject);
	}
}
