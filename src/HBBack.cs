/*
 * Draws the bust meter's fill, sized by the static barDisplay that other code raises; once it
 * passes 0.99 it is clamped there, the player is flagged busted and the car's drivetrain is
 * stopped.
 */
using UnityEngine;

public class HBBack : MonoBehaviour
{
	public static float barDisplay;
	public Texture2D emptyTex;
	public Vector2 pos = new Vector2(20f, 40f);
	public Vector2 size = new Vector2(60f, 20f);
	private Drivetrain drivetrain;

	private void Start()
	{
		HBBack.barDisplay = 0f;
		GameObject car = GameObject.FindGameObjectWithTag("Car");
		if (car != null)
		{
			this.drivetrain = car.transform.GetComponent<Drivetrain>();
		}
	}

	private void OnGUI()
	{
		if (GameManagerMultiplayer.myCar == null && this.drivetrain == null)
		{
			return;
		}
		// Multiplayer cars are picked up lazily, once myCar exists.
		if (this.drivetrain == null)
		{
			this.drivetrain = GameManagerMultiplayer.myCar.transform.GetComponent<Drivetrain>();
		}
		GUI.depth = 4;
		GUI.color = new Color(0f, 0f, 0f, 0f);
		this.pos = new Vector2(Screen.width * 0.66f, Screen.height * 0.09f);
		this.size = new Vector2(Screen.width * 0.15f, Screen.height * 0.06f);
		// Fill width scales with barDisplay: at screen width 1000, a value of 0.5 gives 150 × 0.5
		// = 75 pixels.
		GUI.DrawTexture(new Rect(this.pos.x, this.pos.y, this.size.x * HBBack.barDisplay, this.size.y), this.emptyTex, ScaleMode.StretchToFill, true, 0f);
		if (HBBack.barDisplay > 0.99f)
		{
			HBBack.barDisplay = 0.99f;
			RespawnManager.busted = true;
			this.drivetrain.enabled = false;
		}
	}
}
