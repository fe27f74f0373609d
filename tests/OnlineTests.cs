/*
 * Runs the multiplayer scene against PhotonHost, where other clients join, spawn cars, set scores
 * and custom properties, and leave. Scene builds the local car prefab and the manager, then runs
 * one frame so the local player is connected and spawned. Player and Spawn add remote players
 * whose CC, CM, IC and IF properties carry the colour, model and zombie counts. Tests read name
 * labels by their canvas child index and check results through Photon scores and properties.
 */
using ExitGames.Client.Photon;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Mode = GameManagerMultiplayer.GameMode;

public class OnlineTests : SceneTest
{
	// The multiplayer scene as its file holds it, with the chosen car's prefab; its first frame connects "Ann" and spawns her car at z 10.
	static void Scene(Mode mode)
	{
		// The name used for the local player when the scene connects.
		loginScreen.name = "Ann";
		Add<Camera>("Camera");
		((RectTransform)new GameObject("Canvas").transform).sizeDelta = new Vector2(800, 600);
		Add<Text>("TextGameMode").gameObject.AddComponent<TextGameMode>();
		GameObject label = new GameObject("NameText");
		label.AddComponent<Text>();
		label.AddComponent<NamePointsDestroy>();
		// Registered under a name so the scene can create one label per car and the effect, which
		// carries the Effect tag that the zombie test counts.
		EngineHost.Register("NameText", label);
		EngineHost.Register("ZombieEffect", new GameObject("ZombieEffect") { tag = "Effect" });
		GameObject car = new GameObject("Car" + GameManagerMultiplayer.car);
		Body(Child(car, "body"));
		car.AddComponent<PhotonView>();
		onlinePlayer player = car.AddComponent<onlinePlayer>();
		player.nametext = label;
		// Drivetrain is the only script reserved for the local player; remote copies are expected
		// to have it disabled.
		player.playerOnlyScripts = new MonoBehaviour[] { car.AddComponent<Drivetrain>() };
		car.AddComponent<Rigidbody>();
		car.AddComponent<AudioListener>();
		car.AddComponent<CarDynamics>();
		EngineHost.Register(car.name, car);
		GameManagerMultiplayer manager = Add<GameManagerMultiplayer>("GameManager");
		manager.gameMode = mode;
		manager.transform.position = new Vector3(0, 0, 10);
		EngineHost.Frame();
	}

	// Another client's player, with the properties its own GameManagerMultiplayer gives it; it drives the same model.
	static PhotonPlayer Player(string name, int score, int infected = 0)
	{
		PhotonPlayer p = PhotonHost.Join(name);
		// CC holds a comma-separated colour and CM the car model; IC and IF are the zombie-mode
		// counts, with IF defaulting to 0.
		p.SetCustomProperties(new Hashtable { { "CC", "0,0,1" }, { "CM", GameManagerMultiplayer.car }, { "IC", 0 }, { "IF", infected } });
		p.SetScore(score);
		return p;
	}

	static GameObject Spawn(PhotonPlayer p, float x, float y, float z)
	{
		return PhotonHost.Spawn(p, "Car" + GameManagerMultiplayer.car, new Vector3(x, y, z));
	}

	static Text Label(int i)
	{
		// Labels are found by canvas child index, in the order the cars were spawned.
		return GameObject.Find("Canvas").transform.GetChild(i).GetComponent<Text>();
	}

	static Color BodyColor(GameObject car)
	{
		return car.transform.FindChild("body").GetComponent<MeshFilter>().mesh.colors[0];
	}

	[Fact]
	public void LoginPrefillsTheNameAndConnectsOnlyWithOne()
	{
		PlayerPrefs.SetString("pname", "Ann");
		loginScreen login = Add<loginScreen>("Login");
		login.input = Add<InputField>("Name");
		login.button = Add<Button>("Connect");
		EngineHost.Frame();
		Assert.Equal("Ann", login.input.text);
		Assert.True(login.button.interactable);
		// Names that are empty or only whitespace disable the button; any other name enables it.
		login.input.text = "  ";
		EngineHost.Frame();
		Assert.False(login.button.interactable);
		login.input.text = "";
		EngineHost.Frame();
		Assert.False(login.button.interactable);
		login.input.text = "Bob";
		EngineHost.Frame();
		Assert.True(login.button.interactable);
		// Connecting saves the name to PlayerPrefs and to loginScreen.name, then loads
		// MainSceneMultiplayer.
		login.connectClick();
		Assert.Equal("Bob", PlayerPrefs.GetString("pname"));
		Assert.Equal("Bob", loginScreen.name);
		Assert.Equal("MainSceneMultiplayer", Application.loadedLevelName);
	}

	[Fact]
	public void JoiningSetsPropertiesAndSpawnsColouredLocalAndRemoteCars()
	{
		GameManagerMultiplayer.car = 2;
		PlayerPrefs.SetString("carColor2", "1,0,0");
		Scene(Mode.FreeRoam);
		PhotonPlayer ann = PhotonNetwork.player;
		Assert.True(PhotonNetwork.inRoom);
		Assert.Equal("Ann", ann.name);
		// The local car's colour and model are published as CC and CM, and IC starts at 0.
		Assert.Equal("1,0,0", ann.customProperties["CC"]);
		Assert.Equal(2, ann.customProperties["CM"]);
		Assert.Equal(0, ann.customProperties["IC"]);
		GameObject mine = GameManagerMultiplayer.myCar, bob = Spawn(Player("Bob", 0), 0, 0, 10);
		Assert.Equal("Car2", mine.name);
		Assert.Equal(new Color(1, 0, 0, 0.2f), BodyColor(mine));
		Assert.Equal(new Color(0, 0, 1, 0.2f), BodyColor(bob));
		Assert.Same(mine, Label(0).GetComponent<NamePointsDestroy>().parentCar);
		Assert.Same(bob, Label(1).GetComponent<NamePointsDestroy>().parentCar);
		// Local and remote cars differ in five ways. Remote ones are not mine and have the
		// Drivetrain off, a kinematic Rigidbody, the AudioListener off and CarDynamics set online.
		foreach (GameObject car in new[] { mine, bob })
		{
			bool remote = car == bob;
			Assert.Equal(remote, !car.GetComponent<PhotonView>().isMine);
			Assert.Equal(remote, !car.GetComponent<Drivetrain>().enabled);
			Assert.Equal(remote, car.GetComponent<Rigidbody>().isKinematic);
			Assert.Equal(remote, !car.GetComponent<AudioListener>().enabled);
			Assert.Equal(remote, car.GetComponent<CarDynamics>().online);
		}
	}

	[Fact]
	public void AvatarsShowWhileEnoughPlayersAreInTheRoom()
	{
		Image first = Add<Image>("Avatar1"), second = Add<Image>("Avatar2");
		first.gameObject.AddComponent<showAvatar>().number = 1;
		second.gameObject.AddComponent<showAvatar>().number = 2;
		Scene(Mode.FreeRoam);
		// Avatar n shows while at least n players are in the room. Ann alone shows the first,
		// Bob's join shows the second, and leaving the room hides both.
		Assert.True(first.enabled);
		Assert.False(second.enabled);
		PhotonHost.Join("Bob");
		EngineHost.Frame();
		Assert.True(second.enabled);
		PhotonNetwork.Disconnect();
		EngineHost.Frame();
		Assert.False(first.enabled);
		Assert.False(second.enabled);
	}

	[Fact]
	public void NameLabelsFollowTheGameModeAndTheirCars()
	{
		GameObject board = new GameObject("Leaderboard");
		board.SetActive(false);
		Add<LeaderboardHL>("LeaderboardHL").leaderboard = board;
		Scene(Mode.Zombie);
		PhotonPlayer bob = Player("Bob", 100);
		GameObject bobCar = Spawn(bob, 2, 0, 10);
		EngineHost.Frames(3);
		// Ann, in the room first, is labelled Zombie and Bob a Survivor; Bob's label sits at (80,
		// 45) for his car at x 2, z 10.
		Assert.Equal("Ann - Zombie", Label(0).text);
		Assert.Equal("Bob - Survivor", Label(1).text);
		Assert.Equal(80, Label(1).rectTransform.anchoredPosition.x, 2);
		Assert.Equal(45, Label(1).rectTransform.anchoredPosition.y, 2);
		GameManagerMultiplayer.instance.gameMode = Mode.FreeRoam;
		EngineHost.Frame();
		// Free roam shows the name and score, and a checkpoint race shows the name alone. With the
		// leaderboard active, the label adds a place prefix, 2nd here.
		Assert.Equal("Bob: 100", Label(1).text);
		GameManagerMultiplayer.instance.gameMode = Mode.CheckPointRace;
		bob.SetScore(2);
		EngineHost.Frame();
		Assert.Equal("Bob", Label(1).text);
		board.SetActive(true);
		EngineHost.Frame();
		Assert.Equal("2nd:Bob", Label(1).text);
		// Moving the car to z -10 empties its label, and destroying the car also destroys its
		// label.
		bobCar.transform.position = new Vector3(0, 0, -10);
		EngineHost.Frame();
		Assert.Equal("", Label(1).text);
		Text label = Label(1);
		Object.Destroy(bobCar);
		EngineHost.Frame();
		Assert.True(label == null);
	}

	[Fact]
	public void ZombieCarsInfectOnlySurvivors()
	{
		// Bob is already infected (IF 2) when Ann joins, and Ann starts at score 100 and not
		// infected.
		PhotonPlayer bob = Player("Bob", 1, 2), cid = Player("Cid", 100);
		Scene(Mode.Zombie);
		PhotonPlayer ann = PhotonNetwork.player;
		Assert.Equal(100, ann.GetScore());
		Assert.Equal(0, ann.customProperties["IF"]);
		GameObject bobCar = Spawn(bob, 0, 0, 10), cidCar = Spawn(cid, 0, 0, 10), mine = GameManagerMultiplayer.myCar;
		EngineHost.Frames(3);
		// There is no infection effect yet. A survivor hitting Cid, or a remote car's collision
		// seen on this client, scores nothing.
		Assert.Empty(GameObject.FindGameObjectsWithTag("Effect"));
		mine.SendMessage("OnCollisionEnter", new Collision { gameObject = cidCar });
		bobCar.SendMessage("OnCollisionEnter", new Collision { gameObject = cidCar });
		Assert.Equal(100, cid.GetScore());
		// Bob's client infects Ann.
		ann.SetScore(1);
		ann.SetCustomProperties(new Hashtable { { "IF", 1 } });
		EngineHost.Frames(3);
		// Ann's infection spawns exactly one Effect object.
		Assert.Single(GameObject.FindGameObjectsWithTag("Effect"));
		GameManagerMultiplayer.instance.gameMode = Mode.FreeRoam;
		// In free roam the same collision scores nothing.
		mine.SendMessage("OnCollisionEnter", new Collision { gameObject = cidCar });
		Assert.Equal(100, cid.GetScore());
		GameManagerMultiplayer.instance.gameMode = Mode.Zombie;
		mine.SendMessage("OnCollisionEnter", new Collision { gameObject = cidCar });
		// Two hits infect Cid only once. His score drops to 1 with IF 1, Ann gains 3 points (1 to
		// 4) and IC counts 1, and the mode text reports the infection.
		mine.SendMessage("OnCollisionEnter", new Collision { gameObject = cidCar });
		Assert.Equal(1, cid.GetScore());
		Assert.Equal(1, cid.customProperties["IF"]);
		Assert.Equal(4, ann.GetScore());
		Assert.Equal(1, ann.customProperties["IC"]);
		Assert.Equal("Ann infected Cid", Object.FindObjectOfType<TextGameMode>().GetComponent<Text>().text);
	}

	[Fact]
	public void LeftAndFrozenCarsAreDestroyed()
	{
		Scene(Mode.FreeRoam);
		PhotonPlayer bob = Player("Bob", 0), cid = Player("Cid", 0);
		GameObject bobCar = Spawn(bob, 0, 0, 10), cidCar = Spawn(cid, 0, 10.5f, 437.5f);
		// Four half-second frames leave both remote cars in place. After Bob leaves, the next half
		// second removes his car and Cid's car, which never moved from its spawn point, while the
		// local car stays.
		EngineHost.Frames(4, 0.5f);
		Assert.True(bobCar != null && cidCar != null);
		PhotonHost.Leave(bob);
		EngineHost.Frame(0.5f);
		Assert.True(bobCar == null);
		Assert.True(cidCar == null);
		Assert.True(GameManagerMultiplayer.myCar != null);
	}

	[Fact]
	public void ZombieResultsBreakDownEachPlayersPoints()
	{
		zombieResults.showResults = true;
		zombieResults.zombiesWin = false;
		Scene(Mode.Zombie);
		Player("Bob", 100);
		Player("Cid", 1, 1).SetCustomProperties(new Hashtable { { "IC", 2 } });
		GameObject panel = new GameObject("ResultPanel");
		Text ann = Row("Ann", panel), bob = Row("Bob", panel), cid = Row("Cid", panel);
		EngineHost.Frame();
		Assert.True(panel.GetActive());
		// Each infection is worth 3 points, plus a bonus of 1, and a survivor gets 10. When
		// zombies win, infected players get 5 more and the starting zombie, Ann, 10 more; Cid's IC
		// of 2 shows as 2 x 3.
		Assert.Equal("Infected: 0 x 3\nBonus: 1", ann.text);
		Assert.Equal("Survivor: 10\nBonus: 1", bob.text);
		Assert.Equal("Infected: 2 x 3\nBonus: 1", cid.text);
		zombieResults.zombiesWin = true;
		EngineHost.Frame();
		Assert.Equal("Start Zombie: 10\nZombies Win: 5\nInfected: 0 x 3\nBonus: 1", ann.text);
		Assert.Equal("Zombies Win: 5\nInfected: 2 x 3\nBonus: 1", cid.text);
		zombieResults.showResults = false;
		// A new row with showResults off hides the panel on the next frame.
		Row("Ann", panel);
		EngineHost.Frame();
		Assert.False(panel.GetActive());
	}

	/// <summary>
	/// Builds one results row: a name Text that identifies the player, and a Results Text whose
	/// zombieResults fills it and toggles the shared panel.
	/// </summary>
	static Text Row(string name, GameObject panel)
	{
		PlayerInfo info = Add<PlayerInfo>("PlayerInfo");
		info.nameText = Child(info.gameObject, "Name").AddComponent<Text>();
		info.nameText.text = name;
		Text text = Child(info.gameObject, "Results").AddComponent<Text>();
		text.gameObject.AddComponent<zombieResults>().resultPanel = panel;
		return text;
	}

	[Fact]
	public void PushNotificationsInitialiseOneSignal()
	{
		OneSignal.notificationReceived = null;
		Add<pushNotifications>("Push");
		EngineHost.Frame();
		// Starting the component registers a notification handler named HandleNotification.
		Assert.Equal("HandleNotification", OneSignal.notificationReceived.Method.Name);
	}
}
