using UnityEngine;

public class carnum : MonoBehaviour {

	public int mynum;
}
