/*
 * Runs the shop: buying cars, decals and diamond finishes with in-game coins or through Unibiller,
 * and copying Unibiller state into PlayerPrefs. Start disconnects Photon, subscribes to the
 * Unibiller events and initialises it. Each event handler calls updateplayerprefs, which stores
 * the Coins balance as PurchasedCoins and each owned non-consumable's count under its id. Coin
 * balance is Slevel plus PurchasedCoins minus coinsSpend, and a coin purchase raises coinsSpend
 * and sets an owned flag pref. Buying a car takes two steps: purchase records carid and shows the
 * currency panel, then paywithmoney or paywithCoins uses it.
 */
using UnityEngine;
using UnityEngine.UI;


	public class CarShop : MonoBehaviour {

	public GameObject selectCurrency;
	/// <summary>
	/// Set by purchase and read by both pay methods; empty until a car is chosen.
	/// </summary>
	private string carid = string.Empty;
	public GameObject noCoins;

	private string decalid;
	private int decalPrice;

	// Use this for initialization
	void Start () {
	
		
		PhotonNetwork.Disconnect();
		
		Unibiller.onBillerReady += Unibiller_onBillerReady;
		Unibiller.onTransactionsRestored += Unibiller_onTransactionsRestored;
		Unibiller.onPurchaseFailed += Unibiller_onPurchaseFailed;
		Unibiller.onPurchaseCompleteEvent += Unibiller_onPurchaseCompleteEvent;
		Unibiller.onPurchaseDeferred += Unibiller_onPurchaseDeferred;
		
		
		Unibiller.Initialise(null);
		
		updateplayerprefs();
	}
	
	public void purchase(GameObject goButton)
	{
		DebugConsole.Log(goButton.GetComponent<PurchasableItemButton>().name);
		
		// Owned cars, or every car when unlockall is set, are selected at once by writing the car
		// number to prefs and to the multiplayer manager.
		if(goButton.GetComponent<PurchasableItemButton>().purchased == false && unlockall.unlockallS == false)
		{
			
			string id = goButton.GetComponent<PurchasableItemButton>().id;
			int coinsprice = goButton.GetComponent<PurchasableItemButton>().coinsprice;
			carid = id;
			selectCurrency.SetActive(true);



		}else{
			PlayerPrefs.SetInt("car",goButton.GetComponent<PurchasableItemButton>().car);
			GameManagerMultiplayer.car = goButton.GetComponent<PurchasableItemButton>().car;

		}
	}

	public void purchaseCoins(string id)
	{
		Unibiller.initiatePurchase(id, string.Empty);
	}
	

	public void purchaseDecals(GameObject go)
	{
		

		string id = go.GetComponent<decal>().id;
		// Textures are indexed by car number minus one, so car 1 uses textures[0]. The owned flag
		// key is the decal id followed by the car number, e.g. id stripe on car 2 checks stripe2.
		string texture = go.GetComponent<decal>().textures[PlayerPrefs.GetInt("car",1)-1];
		
		if(PlayerPrefs.GetInt(id+(PlayerPrefs.GetInt("car",1)),0)>0)
		{
			Debug.Log(id + ""+ PlayerPrefs.GetInt("car",1) + "   " + PlayerPrefs.GetInt(id+(PlayerPrefs.GetInt("car",1)),0));	
			// An owned decal is shown on a mid grey body with alpha 0.2 through setcolorPaid, with
			// no charge.
			CarColor.instance.setcolorPaid("0.5,0.5,0.5,0.2,"+texture);

		}else{
			
			Debug.Log(id + ""+ PlayerPrefs.GetInt("car",1) + "   " + PlayerPrefs.GetInt(id+(PlayerPrefs.GetInt("car",1)),0));	
			decalid = id+(PlayerPrefs.GetInt("car",1));
			decalPrice = go.GetComponent<decal>().cointPrice;
			// The comparison is strict, so a balance equal to decalPrice is not enough. Buying
			// only marks ownership, and a later click applies the decal.
			if(((PlayerPrefs.GetInt("Slevel",0) + PlayerPrefs.GetInt("PurchasedCoins",0)) - PlayerPrefs.GetInt("coinsSpend",0)) > decalPrice)
			{
				PlayerPrefs.SetInt("coinsSpend",PlayerPrefs.GetInt("coinsSpend",0) + decalPrice);
				PlayerPrefs.SetInt(decalid, 1);
			}else{
				noCoins.SetActive(true);
			}
		}
	}

	public void purchaseDiamond(GameObject go)
	{

		string id = go.GetComponent<decal>().id;
		string texture = go.GetComponent<decal>().textures[PlayerPrefs.GetInt("car",1)-1];
		
		if(PlayerPrefs.GetInt(id+(PlayerPrefs.GetInt("car",1)),0)>0)
		{
			Debug.Log(id + ""+ PlayerPrefs.GetInt("car",1) + "   " + PlayerPrefs.GetInt(id+(PlayerPrefs.GetInt("car",1)),0));	
			// An owned finish uses white with alpha 1 plus the per-car texture.
			CarColor.instance.setcolorPaid("1,1,1,1,"+texture);
			
		}else{

			Debug.Log(id + ""+ PlayerPrefs.GetInt("car",1) + "   " + PlayerPrefs.GetInt(id+(PlayerPrefs.GetInt("car",1)),0));	
			decalid = id+(PlayerPrefs.GetInt("car",1));
			decalPrice = go.GetComponent<decal>().cointPrice;
			// Needs a balance above 350 and charges 350 coins.
			if(((PlayerPrefs.GetInt("Slevel",0) + PlayerPrefs.GetInt("PurchasedCoins",0)) - PlayerPrefs.GetInt("coinsSpend",0)) > 350)
			{
				PlayerPrefs.SetInt("coinsSpend",PlayerPrefs.GetInt("coinsSpend",0) + 350);
				PlayerPrefs.SetInt(decalid, 1);
			}else{
				noCoins.SetActive(true);
			}
		}
	}


	public void paywithmoney()
	{
		Unibiller.initiatePurchase(carid, string.Empty);
		
	}
	
	public void paywithCoins()
	{
		Debug.Log("Pagando con Coins");
		// Needs a balance above 350 and charges 350. carid is also the id paywithmoney sends to
		// Unibiller, and updateplayerprefs stores that item's owned count under the same key.
		if(((PlayerPrefs.GetInt("Slevel",0) + PlayerPrefs.GetInt("PurchasedCoins",0)) - PlayerPrefs.GetInt("coinsSpend",0)) > 350)
		{
			PlayerPrefs.SetInt("coinsSpend",PlayerPrefs.GetInt("coinsSpend",0) + 350);
			PlayerPrefs.SetInt(carid, 1);
		}
	}
	
	
	public static void updateplayerprefs()
	{
		PlayerPrefs.SetInt("PurchasedCoins", (int)(Unibiller.GetCurrencyBalance("Coins")));
		foreach(PurchasableItem pi in Unibiller.AllNonConsumablePurchasableItems)
		{
			// Only positive counts are written, so a flag set by a coin purchase is never cleared
			// here.
			if(Unibiller.GetPurchaseCount(pi) > 0)
				PlayerPrefs.SetInt(pi.Id, Unibiller.GetPurchaseCount(pi));
		}
	}


	//	BILLER

	void	Unibiller_onPurchaseDeferred (PurchasableItem obj)
	{
		
		// Every billing event, success or not, just resyncs prefs.
		updateplayerprefs();
	}
	
	void Unibiller_onPurchaseCompleteEvent (Unibill.PurchaseEvent obj)
	{
		
		updateplayerprefs();
	}
	
	void Unibiller_onPurchaseFailed (Unibill.PurchaseFailedEvent obj)
	{
		
		updateplayerprefs();
	}
	
	void Unibiller_onTransactionsRestored (bool obj)
	{
		
		updateplayerprefs();
	}
	
	void Unibiller_onBillerReady (UnibillState obj)
	{
		
		updateplayerprefs();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
