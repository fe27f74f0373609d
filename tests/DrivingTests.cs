/*
 * Drives the offline and online racing scene through its HUD, pause, reset, bust meter, shields,
 * ads and scoring. Drive builds the whole scene from code, and some tests call it a second time to
 * switch from an offline run to an online one. Each test then sets static game fields, advances
 * frames with EngineHost and checks components or the objects that Drive keeps in fields.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DrivingTests : SceneTest
{
	GameObject car, arrows, panel;
	AudioSource click;
	offlineController controller;
	/// <summary>
	/// HUD texts created by Hud; the tests read their text and fontSize after frames have run.
	/// </summary>
	GUIText endText, score, shadow, wasted, finish;
	Text newScore;

	/// <summary>
	/// Rebuilds the scene from scratch. Online mode connects and joins a room before any objects
	/// exist, and it tags the local car Untagged instead of Car. The control argument picks the
	/// CarDynamics controller, which decides whether the arrows stay visible.
	/// </summary>
	void Drive(bool online = false, CarDynamics.Controller control = CarDynamics.Controller.mobile)
	{
		// Reset here as well as in the constructor because several tests call Drive twice. Without
		// it, the second scene would still hold the first car, a busted flag or a myCar left over
		// from the offline half.
		EngineHost.Reset();
		PhotonNetwork.Disconnect();
		RespawnManager.busted = false;
		GameManagerMultiplayer.myCar = null;
		if (online)
		{
			PhotonNetwork.ConnectUsingSettings("1");
			PhotonNetwork.JoinRandomRoom();
		}
		car = Add<RespawnManager>("Car", online ? "Untagged" : "Car").gameObject;
		car.AddComponent<Drivetrain>();
		car.AddComponent<CarDynamics>().controller = control;
		car.AddComponent<CarDamage>();
		car.AddComponent<Collider>();
		arrows = new GameObject("ControlArrows");
		PausePanel pause = Add<PausePanel>("PausePanel");
		panel = Child(pause.gameObject, "Panel");
		panel.SetActive(false);
		pause.panel = panel;
		AudioStore store = Add<AudioStore>("AudioStore");
		// Only the clip name is set; the pause test checks that the click source plays the clip
		// named BTN_Click.
		store.clips = new[] { new AudioClip { name = "BTN_Click" } };
		click = store.gameObject.AddComponent<AudioSource>();
		Add<AdManager>("AdManager");
		controller = Add<offlineController>("Controller");
		options_script options = Add<options_script>("Options");
		options.boxStyle = new GUIStyle();
		options.gameObject.AddComponent<GUITexture>();
		Add<ResetButtonScript>("ResetButton").gameObject.AddComponent<GUITexture>();
		GameObject meter = new GameObject("BustMeter");
		meter.AddComponent<HBFull>();
		meter.AddComponent<HBBack>();
		meter.AddComponent<HBIcon>();
		endText = Hud<EndGameScript>("EndText");
		score = Hud<ScoreScript>("Score");
		score.gameObject.AddComponent<GUIsize>();
		// The shadow text is a child of the score object; the other HUD texts stand alone.
		shadow = Hud<ShadowUpdateScript>("Shadow", score.gameObject);
		newScore = Add<ScoreScriptNewUI>("ScoreNewUI").gameObject.AddComponent<Text>();
		wasted = Hud<WastedScript>("Wasted");
		finish = Hud<WastedScript>("Finish");
		// Each WastedScript is pointed at its own GUIText. Only the Finish one is flagged, so
		// WastedScript.text is expected to show there while Wasted stays empty.
		wasted.GetComponent<WastedScript>().wastedText = wasted;
		finish.GetComponent<WastedScript>().wastedText = finish;
		finish.GetComponent<WastedScript>().finishtext = true;
	}

	/// <summary>
	/// Creates a HUD object, or a child of parent when one is given, that carries the T script, and
	/// returns the GUIText that script is expected to drive.
	/// </summary>
	static GUIText Hud<T>(string name, GameObject parent = null) where T : Component, new()
	{
		GameObject go = parent == null ? new GameObject(name) : Child(parent, name);
		go.AddComponent<T>();
		return go.AddComponent<GUIText>();
	}

	[Fact]
	public void OfflineCarIsPaintedWithTheSelectedCarsColour()
	{
		Drive();
		PlayerPrefs.SetInt("car", 2);
		// Colours are stored per car number, so carColor2 applies only because car is set to 2;
		// the body's mesh colours come out green with alpha 0.2.
		PlayerPrefs.SetString("carColor2", "0,1,0");
		GameObject body = Body(Child(car, "Body"));
		body.AddComponent<offlineCarColor>();
		EngineHost.Frame();
		Assert.All(body.GetComponent<MeshFilter>().mesh.colors, c => Assert.Equal(new Color(0, 1, 0, 0.2f), c));
	}

	[Fact]
	public void PedalsSetAndClearTheControllerFlags()
	{
		Drive();
		// All four flags are set before the first frame to show that this frame clears them; the
		// Down and Up calls then set and clear them one by one.
		MobileCarController.Vthrottle = MobileCarController.Vbrake = MobileCarController.Vsteerleft = MobileCarController.Vsteerright = true;
		EngineHost.Frame();
		Assert.False(MobileCarController.Vthrottle || MobileCarController.Vbrake || MobileCarController.Vsteerleft || MobileCarController.Vsteerright);
		controller.VthrottleD();
		controller.VbrakeD();
		controller.VsteerleftD();
		controller.VsteerrightD();
		Assert.True(MobileCarController.Vthrottle && MobileCarController.Vbrake && MobileCarController.Vsteerleft && MobileCarController.Vsteerright);
		controller.VthrottleU();
		controller.VbrakeU();
		controller.VsteerleftU();
		controller.VsteerrightU();
		Assert.False(MobileCarController.Vthrottle || MobileCarController.Vbrake || MobileCarController.Vsteerleft || MobileCarController.Vsteerright);
	}

	[Fact]
	public void PauseFreezesTimeOfflineOnlyAndAxisControlHidesTheArrows()
	{
		Drive(false, CarDynamics.Controller.axis);
		EngineHost.Frame();
		// With the axis controller offline, the first frame hides the on-screen arrows.
		Assert.False(arrows.GetActive());
		GameObject.Find("Options").SendMessage("OnMouseDown");
		Assert.True(options_script.paused);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(click.isPlaying && click.clip.name == "BTN_Click");
		Assert.True(panel.GetActive());
		// resume and pause on the controller switch the time scale between 1 and 0 directly,
		// without going through the options button.
		controller.resume();
		Assert.Equal(1f, Time.timeScale);
		controller.pause();
		Assert.Equal(0f, Time.timeScale);

		Drive(true, CarDynamics.Controller.axis);
		EngineHost.Frame();
		// Online, the arrows stay until myCar is known; once it points at this car, the next frame
		// hides them.
		Assert.True(arrows.GetActive());
		GameManagerMultiplayer.myCar = car;
		EngineHost.Frame();
		Assert.False(arrows.GetActive());
		GameObject.Find("Options").SendMessage("OnMouseDown");
		Assert.True(options_script.paused);
		// Pausing online sets the paused flag but leaves time running at 1.
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void ReturnToTitleShowsAReadyInterstitialFirst()
	{
		Drive();
		EngineHost.Frame();
		// One frame loads an interstitial. returntotitle shows it, so it is no longer ready, and
		// still loads MainMenu.
		Assert.True(AdManager.mgr.HasInterstitial());
		controller.returntotitle();
		Assert.False(AdManager.mgr.HasInterstitial());
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// Clearing the loaded level name lets the second returntotitle, now without a ready ad,
		// show that it loads MainMenu on its own.
		Application.LoadLevel(null);
		controller.returntotitle();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void FullBustMeterBustsTheCarAndShowsTheEndText()
	{
		Drive();
		EngineHost.Frame();
		HBBack.barDisplay = 0.5f;
		EngineHost.Frame();
		// Half a meter changes nothing. A full meter, after two frames, busts the car, shows the
		// end text, disables the Drivetrain and leaves the bar at 0.99.
		Assert.False(RespawnManager.busted || endText.enabled);
		Assert.True(car.GetComponent<Drivetrain>().enabled);
		HBBack.barDisplay = 1f;
		EngineHost.Frames(2);
		Assert.Equal(0.99f, HBBack.barDisplay);
		Assert.True(RespawnManager.busted && endText.enabled);
		Assert.False(car.GetComponent<Drivetrain>().enabled);

		Drive(true);
		EngineHost.Frame();
		// Online, the bust only reaches the car once myCar points at it.
		GameManagerMultiplayer.myCar = car;
		HBBack.barDisplay = 1f;
		EngineHost.Frame();
		Assert.False(car.GetComponent<Drivetrain>().enabled);
	}

	[Fact]
	public void ShieldTurnsBobsAndRepairsADamagedCar()
	{
		Drive();
		ShieldMovement first = Add<ShieldMovement>("Shield");
		ShieldMovement second = Add<ShieldMovement>("Shield");
		// After 25 frames the shield has turned to a negative y angle and bobbed to local height
		// 1; 25 more frames take it below 0.
		EngineHost.Frames(25);
		Assert.True(first.transform.eulerAngles.y < 0);
		Assert.Equal(1f, first.transform.localPosition.y, 3);
		EngineHost.Frames(25);
		Assert.True(first.transform.localPosition.y < 0);
		// Before the bar is raised, touching the shield leaves the shield in place.
		first.gameObject.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
		Assert.True(first);
		HBBack.barDisplay = 0.3f;
		// Each shield takes 0.25 off the bar: 0.3 drops to 0.05, and the second shield's 0.05 -
		// 0.25 stops at 0. Both shields are then destroyed, and the car counts two power
		// increases.
		first.gameObject.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
		Assert.Equal(0.05f, HBBack.barDisplay, 3);
		second.gameObject.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
		Assert.Equal(0f, HBBack.barDisplay);
		Assert.False(first || second);
		Assert.Equal(2, car.GetComponent<CarDamage>().powerIncreases);
	}

	[Fact]
	public void ResetButtonSetsTheCarUpright()
	{
		Drive();
		EngineHost.Frame();
		car.transform.eulerAngles = new Vector3(30, 90, 10);
		// Offline, the reset zeroes pitch and roll and keeps yaw, so (30, 90, 10) becomes (0, 90,
		// 0).
		GameObject.Find("ResetButton").SendMessage("OnMouseDown");
		Assert.Equal(new Vector3(0, 90, 0), car.transform.eulerAngles);

		Drive(true);
		// Online, a second Car-tagged object shows that only the car in myCar is set upright; the
		// other one keeps its 30-degree pitch.
		GameObject other = Add<RespawnManager>("Other", "Car").gameObject;
		other.AddComponent<CarDynamics>();
		EngineHost.Frame();
		GameManagerMultiplayer.myCar = car;
		EngineHost.Frame();
		car.transform.eulerAngles = other.transform.eulerAngles = new Vector3(30, 90, 10);
		GameObject.Find("ResetButton").SendMessage("OnMouseDown");
		Assert.Equal(new Vector3(0, 90, 0), car.transform.eulerAngles);
		Assert.Equal(30, other.transform.eulerAngles.x);
	}

	[Fact]
	public void ScoreAndHudTextsFollowTheGameAndTheScreen()
	{
		Drive();
		// Set before the first frame so the Finish HUD picks it up.
		WastedScript.text = "Finish";
		EngineHost.Frame();
		ScoreScript.scoreCount = 5;
		EngineHost.Frame();
		Assert.Equal("5", score.text);
		Assert.Equal("5", newScore.text);
		Assert.Equal("5", shadow.text);
		// Font sizes are integer divisions of 1280: by 14 for the shadow (91) and by 15 for the
		// end and wasted texts (85).
		Assert.Equal(1280 / 14, shadow.fontSize);
		Assert.Equal(1280 / 15, endText.fontSize);
		Assert.Equal(1280 / 15, wasted.fontSize);
		Assert.Equal("", wasted.text);
		Assert.Equal("Finish", finish.text);

		Drive(true);
		// Online, the score comes from the local Photon player's score rather than from
		// ScoreScript.scoreCount.
		PhotonNetwork.player.SetScore(7);
		EngineHost.Frame();
		Assert.Equal("7", score.text);
		Assert.Equal("7", newScore.text);
	}
}
