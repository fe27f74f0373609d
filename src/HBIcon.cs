/*
 * Draws an icon just right of the meter, fitted into a box a tenth of screen width and height;
 * depth 3 puts it above both bar layers.
 */
using UnityEngine;

public class HBIcon : MonoBehaviour
{
	public float barDisplay;
	public Texture2D iconTex;
	public Vector2 pos = new Vector2(20f, 40f);
	public Vector2 size = new Vector2(60f, 20f);

	private void OnGUI()
	{
		GUI.depth = 3;
		this.pos = new Vector2(Screen.width * 0.77f, Screen.height * 0.07f);
		this.size = new Vector2(Screen.width * 0.1f, Screen.height * 0.1f);
		GUI.DrawTexture(new Rect(this.pos.x, this.pos.y, this.size.x, this.size.y), this.iconTex, ScaleMode.ScaleToFit, true, 0f);
	}
}
