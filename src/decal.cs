using UnityEngine;

public class decal : MonoBehaviour {

	public string id;
	// One texture path per car, car 1 first.
	public string[] textures;
	public int cointPrice;
}
