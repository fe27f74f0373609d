/*
 * Scales an attached GUITexture and GUIText to the screen width once at Start.
 */
using UnityEngine;

public class GUIsize : MonoBehaviour
{
	public float sizeYMultiplier = 1f;
	public float sizeXMultiplier = 1f;
	private GUITexture guiSprite;

	void Start()
	{
		GUI.depth = 1;
		this.guiSprite = base.transform.GetComponent<GUITexture>();
		if (this.guiSprite)
		{
			// A width of 1000 with multipliers of 1 gives a 100 by 100 inset, and the inset keeps
			// its offset.
			this.guiSprite.pixelInset = new Rect(this.guiSprite.pixelInset.x, this.guiSprite.pixelInset.y, Screen.width / 10 * this.sizeXMultiplier, Screen.width / 10 * this.sizeYMultiplier);
		}
		if (this.GetComponent<GUIText>())
		{
			this.GetComponent<GUIText>().fontSize = Screen.width / 14;
		}
	}
}
