/*
 * Covers the menu scripts: scene buttons, car selection, erasing saved data, the unlock code, a
 * delayed back button and sliding panels. Each test adds one or two components and runs a first
 * frame so they start. It then calls their public handlers and reads PlayerPrefs, loaded level
 * names or transforms.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void BackAndCarSelectionAskForTheirScenes()
	{
		Back back = Add<Back>("Back");
		CarSelection selection = back.gameObject.AddComponent<CarSelection>();
		EngineHost.Frame();
		// timeattack, freeroam and back ask for EmptyScene, Loading and MainMenu in turn.
		back.timeattack();
		Assert.Equal("EmptyScene", Application.loadedLevelName);
		back.freeroam();
		Assert.Equal("Loading", Application.loadedLevelName);
		back.back();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// Clears the level name so that CarSelection.back's request for MainMenu is seen on its
		// own.
		Application.LoadLevel(null);
		selection.back();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void CarSelectSavesAndSetsTheCar()
	{
		CarSelection selection = Add<CarSelection>("CarSelection");
		EngineHost.Frame();
		selection.carSelect(3);
		Assert.Equal(3, PlayerPrefs.GetInt("car"));
		Assert.Equal(3, GameManagerMultiplayer.car);
	}

	[Fact]
	public void EraseAllClearsNameCoinsUpgradesAndColours()
	{
		erasedata erase = Add<erasedata>("Erase");
		PlayerPrefs.SetString("pname", "Ann");
		PlayerPrefs.SetInt("Slevel", 40);
		PlayerPrefs.SetInt("speed2", 3);
		PlayerPrefs.SetString("carColor2", "1,0,0");
		EngineHost.Frame();
		// Named keys and per-car keys such as speed2 and carColor2 are all expected to be wiped.
		erase.eraseAll();
		Assert.Equal("", PlayerPrefs.GetString("pname"));
		Assert.Equal(0, PlayerPrefs.GetInt("Slevel"));
		Assert.Equal(0, PlayerPrefs.GetInt("speed2"));
		Assert.Equal("", PlayerPrefs.GetString("carColor2"));
	}

	[Fact]
	public void OnlyTheUnlockCodeMakesUpgradesFree()
	{
		CarShop shop = Add<CarShop>("CarShop");
		shop.noCoins = new GameObject("NoCoins");
		shop.noCoins.SetActive(false);
		performancepanel row = Add<performancepanel>("Speed");
		row.text = Child(row.gameObject, "Price").AddComponent<Text>();
		row.buttons = new[] { Child(row.gameObject, "1").AddComponent<Button>() };
		unlockall unlock = Add<unlockall>("Unlock");
		EngineHost.Frame();
		// The shorter string leaves upgrades paid, so with no coins the first level is refused and
		// noCoins shows. Only unlockall123 grants the level with nothing spent.
		unlock.unlockallF("unlockall");
		row.buttons[0].onClick.Invoke();
		Assert.True(shop.noCoins.GetActive());
		Assert.Equal(0, PlayerPrefs.GetInt("speed1"));
		unlock.unlockallF("unlockall123");
		row.buttons[0].onClick.Invoke();
		Assert.Equal(1, PlayerPrefs.GetInt("speed1"));
		Assert.Equal(0, PlayerPrefs.GetInt("coinsSpend"));
	}

	[Fact]
	public void BackButtonTurnsOnAfterThreeSeconds()
	{
		Button button = Add<Button>("Back");
		button.gameObject.AddComponent<disableBackButton>();
		// The button is still locked after 140 frames and usable after 160.
		EngineHost.Frames(140);
		Assert.False(button.interactable);
		EngineHost.Frames(20);
		Assert.True(button.interactable);
	}

	[Fact]
	public void PanelsSlideByTenthsAndMoreButtonsFollowTheCarsPanel()
	{
		panelmove panel = Add<panelmove>("Panel");
		panel.transform.position = new Vector3(10, 0, 0);
		GameObject cars = new GameObject("CarsPanel");
		previousMoreButtons more = Add<previousMoreButtons>("MoreButtons");
		more.carsPanel = cars;
		GameObject b1 = Child(more.gameObject, "Previous"), b2 = Child(more.gameObject, "More");
		EngineHost.Frame();
		// Each frame moves a tenth of the remaining way. From 10 toward 0 the first step reaches
		// 9, and from 0 toward 20 it reaches 2; 30 frames end at the target.
		panel.next(0);
		Assert.Equal(9f, panel.transform.position.x);
		EngineHost.Frames(30);
		Assert.Equal(0f, panel.transform.position.x);
		panel.Previous(20);
		Assert.Equal(2f, panel.transform.position.x);
		EngineHost.Frames(30);
		Assert.Equal(20f, panel.transform.position.x);
		cars.SetActive(false);
		EngineHost.Frame();
		// The Previous and More buttons follow the cars panel's active state one frame later.
		Assert.False(b1.GetActive() || b2.GetActive());
		cars.SetActive(true);
		EngineHost.Frame();
		Assert.True(b1.GetActive() && b2.GetActive());
	}
}
