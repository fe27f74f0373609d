/*
 * Pause button for the race scene: Start finds the player car, hides the on-screen arrows when it
 * uses axis control, and lays out the pause menu rectangles. Clicking sets the shared paused flag,
 * freezes time when offline, and asks the PausePanel object to activate.
 */
using System.Collections;
using UnityEngine;

public class options_script : MonoBehaviour
{
	private GUITexture guiOptions;
	private Rect titleRect;
	private Rect resumeRect;
	private Rect returnToMenuRect;
	private GameObject ctrlArrows;
	private CarDynamics carDynamics;
	public static bool paused;
	public GUIStyle boxStyle;

	private void Start()
	{
		// Time.timeScale outlives scene loads, so resetting it here keeps a scene entered from a
		// paused menu from starting frozen.
		options_script.paused = false;
		Time.timeScale = 1f;
		GameObject car = GameObject.FindGameObjectWithTag("Car");
		if (car != null)
		{
			this.carDynamics = car.GetComponent<CarDynamics>();
			this.ctrlArrows = GameObject.Find("ControlArrows");
			if (this.carDynamics.controller.ToString() == "axis")
			{
				this.ctrlArrows.SetActive(false);
			}
		}
		else
		{
			// No tagged car exists yet, as in multiplayer, so setcar waits for myCar.
			base.StartCoroutine(this.setcar());
		}
		GUI.depth = 1;
		this.boxStyle.alignment = TextAnchor.MiddleCenter;
		this.guiOptions = base.transform.GetComponent<GUITexture>();
		this.guiOptions.pixelInset = new Rect(this.guiOptions.pixelInset.x, this.guiOptions.pixelInset.y, Screen.width / 16, Screen.width / 16);
		this.titleRect = new Rect(Screen.width / 2, Screen.height / 3f, Screen.width / 5, Screen.height / 10);
		// Moving the centre back by half the size centres the rect on its first corner: at 1000 by
		// 600, x 500, y 200 with size 200 by 60 becomes x 400, y 170.
		this.titleRect.center = new Vector2(this.titleRect.center.x - this.titleRect.width / 2f, this.titleRect.center.y - this.titleRect.height / 2f);
		this.resumeRect = new Rect(Screen.width / 2, Screen.height / 2.4f, Screen.width / 5, Screen.height / 10);
		this.resumeRect.center = new Vector2(this.resumeRect.center.x - this.resumeRect.width / 2f, this.resumeRect.center.y - this.resumeRect.height / 2f);
		this.returnToMenuRect = new Rect(Screen.width / 2, Screen.height / 2.4f + this.resumeRect.height, Screen.width / 5, Screen.height / 10);
		this.returnToMenuRect.center = new Vector2(this.returnToMenuRect.center.x - this.returnToMenuRect.width / 2f, this.returnToMenuRect.center.y - this.returnToMenuRect.height / 2f);
	}

	private IEnumerator setcar()
	{
		while (GameManagerMultiplayer.myCar == null)
		{
			yield return null;
		}
		this.carDynamics = GameManagerMultiplayer.myCar.GetComponent<CarDynamics>();
		this.ctrlArrows = GameObject.Find("ControlArrows");
		if (this.carDynamics.controller.ToString() == "axis")
		{
			this.ctrlArrows.SetActive(false);
		}
		yield break;
	}

	public void OnMouseDown()
	{
		options_script.paused = true;
		if (!PhotonNetwork.connected)
		{
			// Online play keeps time running, so only the flag marks the pause.
			Time.timeScale = 0f;
		}
		AudioStore.Play("BTN_Click", 1f);
		GameObject.Find("PausePanel").SendMessage("Activate");
	}
}
