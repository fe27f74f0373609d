using UnityEngine;

using UnityEngine.UI;

public class CarSelection : MonoBehaviour {

	Button button;


	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Saves the pick for later sessions and sets it for the current multiplayer session.
	/// </summary>
	public void carSelect(int car)
	{

		PlayerPrefs.SetInt("car",car);
		GameManagerMultiplayer.car = car;


	}

	public void back()
	{
		Application.LoadLevel("MainMenu");
	}


	// Update is called once per frame
	void Update () {
	
	}
}
