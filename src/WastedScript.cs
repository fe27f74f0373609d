/*
 * Copies the shared static message into its text when finishtext is set; an empty message leaves
 * the text unchanged.
 */
using UnityEngine;

public class WastedScript : MonoBehaviour
{
	public GUIText wastedText;
	public bool finishtext;
	public static string text = string.Empty;

	private void Start()
	{
		this.wastedText.fontSize = Screen.width / 15;
	}

	private void Update()
	{
		if (this.finishtext && WastedScript.text != string.Empty)
		{
			this.wastedText.text = WastedScript.text;
		}
	}
}
