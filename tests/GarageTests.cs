/*
 * Checks the garage's coin counter and car shop. The counter sums the stored coins, and CarShop
 * buys a car with coins or store money, or selects it once it is owned. Shop and Car build the
 * shop's hidden dialogs and a 350-coin car button, which the tests pass to purchase and the pay
 * methods.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests : SceneTest
{
	static CarShop Shop()
	{
		CarShop shop = Add<CarShop>("CarShop");
		shop.selectCurrency = new GameObject("SelectCurrency");
		shop.selectCurrency.SetActive(false);
		shop.noCoins = new GameObject("NoCoins");
		shop.noCoins.SetActive(false);
		return shop;
	}

	static PurchasableItemButton Car(int car)
	{
		PurchasableItemButton item = Add<PurchasableItemButton>("Car" + car);
		item.id = "car" + car;
		item.coinsprice = 350;
		item.car = car;
		return item;
	}

	[Fact]
	public void CoinsCounterShowsTheBalanceEveryHalfSecond()
	{
		Text text = Add<Text>("Coins");
		text.gameObject.AddComponent<CoinsCounter>();
		PlayerPrefs.SetInt("Slevel", 40);
		PlayerPrefs.SetInt("PurchasedCoins", 100);
		PlayerPrefs.SetInt("coinsSpend", 30);
		// The balance is Slevel 40 plus PurchasedCoins 100 minus coinsSpend 30, which gives 110.
		// It first appears between frames 20 and 30, and after coinsSpend changes to 0 the new
		// total, 140, only shows after another 30 frames.
		EngineHost.Frames(20);
		Assert.Equal("", text.text);
		EngineHost.Frames(10);
		Assert.Equal("110", text.text);
		PlayerPrefs.SetInt("coinsSpend", 0);
		EngineHost.Frame();
		Assert.Equal("110", text.text);
		EngineHost.Frames(30);
		Assert.Equal("140", text.text);
	}

	[Fact]
	public void CoinsBuyAnUnownedCarAndPurchaseSelectsAnOwnedOne()
	{
		CarShop shop = Shop();
		PurchasableItemButton car = Car(3);
		Image lockImage = Child(car.gameObject, "Lock").AddComponent<Image>();
		lockImage.gameObject.AddComponent<lockIcon>();
		PlayerPrefs.SetInt("Slevel", 350);
		EngineHost.Frame();
		// Buying an unowned car opens the currency choice and leaves the selected car at 1.
		shop.purchase(car.gameObject);
		Assert.True(shop.selectCurrency.GetActive());
		Assert.Equal(1, GameManagerMultiplayer.car);
		// A balance equal to the 350 price is refused, so nothing is spent and the lock stays
		// shown; at 400 the car is bought and the lock hides.
		shop.paywithCoins();
		EngineHost.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("coinsSpend"));
		Assert.True(lockImage.enabled);
		PlayerPrefs.SetInt("Slevel", 400);
		shop.paywithCoins();
		EngineHost.Frames(2);
		Assert.Equal(350, PlayerPrefs.GetInt("coinsSpend"));
		Assert.True(car.purchased);
		Assert.False(lockImage.enabled);
		// Once the car is owned, purchase selects it instead, saving 3 in both PlayerPrefs and
		// GameManagerMultiplayer.car.
		shop.purchase(car.gameObject);
		Assert.Equal(3, PlayerPrefs.GetInt("car"));
		Assert.Equal(3, GameManagerMultiplayer.car);
	}

	[Fact]
	public void BillingAnswersUnpaidAndStartCopiesTheBalance()
	{
		CarShop shop = Shop();
		PurchasableItemButton car = Car(3);
		PhotonNetwork.ConnectUsingSettings("1");
		PhotonNetwork.JoinRandomRoom();
		Unibiller.balances["Coins"] = 500;
		// The first frame copies the 500-coin store balance into PurchasedCoins and leaves the
		// network disconnected and out of the room.
		EngineHost.Frame();
		// Back to the stand-in's empty balance, so the resync after a failed purchase shows.
		Unibiller.balances.Clear();
		Assert.False(PhotonNetwork.connected || PhotonNetwork.inRoom);
		Assert.Equal(500, PlayerPrefs.GetInt("PurchasedCoins"));
		shop.purchaseCoins("coins1000");
		Assert.Equal(0, PlayerPrefs.GetInt("PurchasedCoins"));
		shop.purchase(car.gameObject);
		// Paying with money does not succeed here, so car3 stays unbought.
		shop.paywithmoney();
		EngineHost.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("car3"));
		Assert.False(car.purchased);
	}
}
