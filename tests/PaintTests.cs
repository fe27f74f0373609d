/*
 * Tests the garage paint shop: plain colours, premium finishes, decals, the diamond finish, shared
 * materials and performance upgrades, each priced in coins and stored per car. Garage sets the
 * coin balance and the selected car, adds CarShop and CarColor with hidden no-coins panels, and
 * runs 30 frames so they start. Car and Body make Body-tagged meshes for the shop to repaint. A
 * purchase adds to coinsSpend, and a second call on an owned item applies it.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PaintTests : SceneTest
{
	CarShop shop;
	CarColor paint;

	void Garage(int coins, int car)
	{
		PlayerPrefs.SetInt("Slevel", coins);
		PlayerPrefs.SetInt("car", car);
		shop = Add<CarShop>("CarShop");
		shop.noCoins = new GameObject("noCoins");
		shop.noCoins.SetActive(false);
		paint = shop.gameObject.AddComponent<CarColor>();
		paint.NoCoinsPanel = new GameObject("NoCoinsPanel");
		paint.NoCoinsPanel.SetActive(false);
		EngineHost.Frames(30);
	}

	static GameObject Car(int num)
	{
		GameObject go = Body(new GameObject("car" + num));
		go.AddComponent<carnum>().mynum = num;
		return go;
	}

	static void AssertPaint(GameObject body, float r, float g, float b, float a)
	{
		Assert.All(body.GetComponent<MeshFilter>().mesh.colors, c => Assert.Equal(new Color(r, g, b, a), c));
	}

	static Texture Decal(GameObject body)
	{
		return body.GetComponent<MeshRenderer>().material.GetTexture("_Decal");
	}

	[Fact]
	public void SetColorChargesOncePerColourAndCarAndRepaintsEveryBody()
	{
		GameObject car1 = Car(1), car2 = Car(2);
		Garage(449, 2);
		// Each colour costs 50 per car: one for car 2 and one for car 1 makes 100 spent. Each body
		// gets its own car's colour with alpha 0.2 and the default decal.
		paint.setcolor("1,0,0");
		PlayerPrefs.SetInt("car", 1);
		paint.setcolor("0,1,0");
		EngineHost.Frames(10);
		Assert.Equal(100, PlayerPrefs.GetInt("coinsSpend"));
		Assert.Equal("1,0,0", PlayerPrefs.GetString("carColor2"));
		AssertPaint(car2, 1, 0, 0, 0.2f);
		AssertPaint(car1, 0, 1, 0, 0.2f);
		Assert.Same(CarColor.defTex, Decal(car1));
		Assert.Same(CarColor.defTex, Decal(car2));

		// Reapplying a colour the car already has is free. A new colour with 349 left is refused
		// and shows NoCoinsPanel, and car 1 stays green.
		paint.setcolor("0,1,0");
		Assert.Equal(100, PlayerPrefs.GetInt("coinsSpend"));
		Assert.False(paint.NoCoinsPanel.GetActive());
		paint.setcolor("0,0,1");
		EngineHost.Frames(10);
		Assert.True(paint.NoCoinsPanel.GetActive());
		Assert.Equal(100, PlayerPrefs.GetInt("coinsSpend"));
		Assert.Equal("0,1,0", PlayerPrefs.GetString("carColor1"));
		AssertPaint(car1, 0, 1, 0, 0.2f);
	}

	[Fact]
	public void PremiumFinishIsBoughtPerCarThenApplied()
	{
		GameObject body = Body(new GameObject("body"));
		premiumColor gold = Add<premiumColor>("gold");
		gold.id = "gold";
		gold.color = "1,1,0,1";
		GameObject checkmark = Child(gold.gameObject, "checkmark");
		Garage(400, 1);
		// The checkmark shows while the finish is not yet bought for the selected car.
		Assert.True(checkmark.GetActive());

		// The first call buys gold for 350 and hides the checkmark; the second call stores and
		// applies its four-part colour.
		paint.purchaseColor(gold.gameObject);
		EngineHost.Frames(30);
		Assert.Equal(350, PlayerPrefs.GetInt("coinsSpend"));
		Assert.False(checkmark.GetActive());
		paint.purchaseColor(gold.gameObject);
		EngineHost.Frames(10);
		Assert.Equal("1,1,0,1", PlayerPrefs.GetString("carColor1"));
		AssertPaint(body, 1, 1, 0, 1);

		// Car 2 has not bought gold and only 50 coins remain, so the purchase is refused and the
		// checkmark shows again.
		PlayerPrefs.SetInt("car", 2);
		int spent = PlayerPrefs.GetInt("coinsSpend");
		paint.purchaseColor(gold.gameObject);
		EngineHost.Frames(30);
		Assert.True(shop.noCoins.GetActive());
		Assert.Equal(spent, PlayerPrefs.GetInt("coinsSpend"));
		Assert.True(checkmark.GetActive());
	}

	[Fact]
	public void DecalsAndDiamondAreBoughtThenShownOnTheCar()
	{
		GameObject body = Body(new GameObject("body"));
		Texture flames = new Texture2D(4, 4, TextureFormat.ARGB32, false), diamond = new Texture2D(4, 4, TextureFormat.ARGB32, false);
		EngineHost.Register("Decals/flames2", flames);
		EngineHost.Register("Decals/diamond2", diamond);
		decal flamesButton = Add<decal>("flames");
		flamesButton.id = "flames";
		flamesButton.textures = new[] { "Decals/flames1", "Decals/flames2" };
		flamesButton.cointPrice = 100;
		BlockDecals block = flamesButton.gameObject.AddComponent<BlockDecals>();
		// The flames button is usable only while car 2 is selected.
		block.blockIfCarIsNot = true;
		block.carNumber = new[] { 2 };
		Button button = flamesButton.gameObject.AddComponent<Button>();
		decal diamondButton = Add<decal>("diamond");
		diamondButton.id = "diamond";
		diamondButton.textures = new[] { "Decals/diamond1", "Decals/diamond2" };
		Garage(500, 1);
		Assert.False(button.interactable);
		PlayerPrefs.SetInt("car", 2);
		EngineHost.Frame();
		Assert.True(button.interactable);

		// Flames cost 100. The second call applies them: it loads the second texture path,
		// flames2, and turns the body 0.5 grey at alpha 0.2.
		shop.purchaseDecals(flamesButton.gameObject);
		Assert.Equal(100, PlayerPrefs.GetInt("coinsSpend"));
		// A phone set to a comma-decimal language still reads the stored 0.5 as a half.
		CultureInfo before = CultureInfo.CurrentCulture, comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
		comma.NumberFormat.NumberDecimalSeparator = ",";
		comma.NumberFormat.NumberGroupSeparator = ".";
		CultureInfo.CurrentCulture = comma;
		try
		{
			shop.purchaseDecals(flamesButton.gameObject);
			EngineHost.Frames(10);
		}
		finally
		{
			CultureInfo.CurrentCulture = before;
		}
		AssertPaint(body, 0.5f, 0.5f, 0.5f, 0.2f);
		Assert.Same(flames, Decal(body));

		shop.purchaseDiamond(diamondButton.gameObject);
		// The diamond adds 350, for 450 in total. Applying it again costs nothing and gives an
		// opaque white body with the diamond2 texture.
		Assert.Equal(450, PlayerPrefs.GetInt("coinsSpend"));
		shop.purchaseDiamond(diamondButton.gameObject);
		EngineHost.Frames(10);
		AssertPaint(body, 1, 1, 1, 1);
		Assert.Same(diamond, Decal(body));
		Assert.Equal(450, PlayerPrefs.GetInt("coinsSpend"));

		PlayerPrefs.SetInt("car", 1);
		// Car 1 has not bought flames and only 50 coins remain, so noCoins shows and nothing is
		// spent.
		shop.purchaseDecals(flamesButton.gameObject);
		Assert.True(shop.noCoins.GetActive());
		Assert.Equal(450, PlayerPrefs.GetInt("coinsSpend"));
	}

	[Fact]
	public void SetMaterialGivesEveryBodyTheSameMaterial()
	{
		GameObject car1 = Car(1), car2 = Car(2);
		Garage(0, 1);
		GameObject chrome = new GameObject("chrome");
		chrome.AddComponent<MeshRenderer>().material = new Material();
		// Every Body mesh gets the very same material instance as the chosen object.
		paint.setMaterial(chrome);
		Assert.Same(chrome.GetComponent<MeshRenderer>().material, car1.GetComponent<MeshRenderer>().material);
		Assert.Same(chrome.GetComponent<MeshRenderer>().material, car2.GetComponent<MeshRenderer>().material);
	}

	[Fact]
	public void PerformanceLevelsCostMoreEachStepAndFollowTheSelectedCar()
	{
		performancepanel speed = Add<performancepanel>("speed");
		speed.type = performancepanel.PerformanceItem.speed;
		speed.text = Add<Text>("price");
		speed.buttons = new Button[3];
		for (int i = 0; i < 3; i++) speed.buttons[i] = Add<Button>("" + (i + 1));
		Garage(400, 2);
		// Level prices run 50, 110, 320, and only the next level's button is enabled.
		Assert.Equal("50", speed.text.text);
		Assert.Equal(new[] { true, false, false }, System.Array.ConvertAll(speed.buttons, b => b.interactable));

		speed.buttons[0].onClick.Invoke();
		EngineHost.Frame();
		Assert.Equal("110", speed.text.text);
		Assert.Equal(new[] { true, true, false }, System.Array.ConvertAll(speed.buttons, b => b.interactable));
		speed.buttons[1].onClick.Invoke();
		EngineHost.Frame();
		// Two levels cost 50 + 110 = 160, leaving 240, which is less than 320, so level 3 is
		// refused.
		Assert.Equal(160, PlayerPrefs.GetInt("coinsSpend"));
		Assert.Equal(2, PlayerPrefs.GetInt("speed2"));
		Assert.Equal("320", speed.text.text);

		speed.buttons[2].onClick.Invoke();
		Assert.True(shop.noCoins.GetActive());
		Assert.Equal(160, PlayerPrefs.GetInt("coinsSpend"));
		// Clicking the level-2 button while at level 2 drops back to level 1, and the price shows
		// 110 again.
		speed.buttons[1].onClick.Invoke();
		EngineHost.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("speed2"));
		Assert.Equal("110", speed.text.text);

		// Levels are kept under a per-car key, so car 1 still shows the first-level price of 50.
		PlayerPrefs.SetInt("car", 1);
		EngineHost.Frame();
		Assert.Equal("50", speed.text.text);
	}
}
