// Stand-in for the Unibill billing plug-in: the store answers unpaid. Only a test's own call may give a balance.
using System;
using System.Collections.Generic;

namespace Unibill
{
	public class PurchaseEvent { }
	public class PurchaseFailedEvent { }
}

public enum UnibillState { Ready }

public class PurchasableItem
{
	public string Id;
}

public static class Unibiller
{
	public static event Action<UnibillState> onBillerReady;
	public static event Action<bool> onTransactionsRestored;
	public static event Action<Unibill.PurchaseFailedEvent> onPurchaseFailed;
	public static event Action<Unibill.PurchaseEvent> onPurchaseCompleteEvent;
	public static event Action<PurchasableItem> onPurchaseDeferred;

	public static Dictionary<string, decimal> balances = new Dictionary<string, decimal>();
	public static List<PurchasableItem> AllNonConsumablePurchasableItems = new List<PurchasableItem>();

	public static void Initialise(object config)
	{
		if (onBillerReady != null) onBillerReady(UnibillState.Ready);
	}

	// No payment can be taken here, so every purchase fails.
	public static void initiatePurchase(string id, string payload)
	{
		if (onPurchaseFailed != null) onPurchaseFailed(new Unibill.PurchaseFailedEvent());
	}

	public static decimal GetCurrencyBalance(string name)
	{
		decimal b;
		return balances.TryGetValue(name, out b) ? b : 0;
	}

	public static int GetPurchaseCount(PurchasableItem item) { return 0; }
}
