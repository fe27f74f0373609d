/*
 * Fills the name box with the saved name and allows connecting only when the name has a non-space
 * character. On connect it saves the name, copies it to a static field and loads the multiplayer
 * scene.
 */
using UnityEngine;

public class loginScreen : MonoBehaviour {

	public UnityEngine.UI.InputField input;
	public UnityEngine.UI.Button button;
	public static string name="---";

	// Use this for initialization
	void Start () {
		GameManagerMultiplayer.showads=0;
		string s=PlayerPrefs.GetString("pname",string.Empty);
		if(s!=string.Empty)
			input.text=s;
	}

	public void connectClick()
	{
		PlayerPrefs.SetString("pname",input.text);
		name=input.text;
		Application.LoadLevel("MainSceneMultiplayer");
	}

	// Update is called once per frame
	void Update () {
		// Removing spaces makes a blank or all-space name count as empty.
		if(input.text.Replace(" ",string.Empty)==string.Empty)
			button.interactable=false;
		else
			button.interactable=true;
	}
}
