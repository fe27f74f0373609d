/*
 * Draws the full-width bar texture at the same screen-relative spot as HBBack's fill; depth 5 puts
 * it beneath that fill at depth 4, since lower depths draw on top.
 */
using UnityEngine;

public class HBFull : MonoBehaviour
{
	public Texture2D fullTex;
	public Vector2 pos = new Vector2(20f, 40f);
	public Vector2 size = new Vector2(60f, 20f);

	private void OnGUI()
	{
		GUI.depth = 5;
		GUI.color = new Color(0f, 0f, 0f, 0f);
		this.pos = new Vector2(Screen.width * 0.66f, Screen.height * 0.09f);
		this.size = new Vector2(Screen.width * 0.15f, Screen.height * 0.06f);
		GUI.DrawTexture(new Rect(this.pos.x, this.pos.y, this.size.x, this.size.y), this.fullTex, ScaleMode.StretchToFill, true, 0f);
	}
}
