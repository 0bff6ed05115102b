// Stand-in for the Unibill billing plugin. Billing is a store service that is not rebuilt here: this
// reads the purchasable inventory, answers every purchase unpaid (it fails), and restores the
// purchase counts it holds, which stay 0 unless a test's own call sets one.
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using UnityEngine;

public enum UnibillState
{
	SUCCESS,
	SUCCESS_WITH_ERRORS,
	CRITICAL_ERROR
}

public enum PurchaseType
{
	Consumable,
	NonConsumable,
	Subscription
}

public class PurchasableItem
{
	public string Id;
	public string name;
	public PurchaseType PurchaseType;
	public string localizedPriceString;
}

public static class Unibiller
{
	public static event Action<UnibillState> onBillerReady;
	public static event Action<bool> onTransactionsRestored;
	public static event Action<PurchasableItem> onPurchaseCancelled;
	public static event Action<PurchasableItem> onPurchaseFailed;
	public static event Action<PurchasableItem> onPurchaseComplete;

	static Dictionary<string, PurchasableItem> items = new Dictionary<string, PurchasableItem>();
	static Dictionary<string, int> purchaseCounts = new Dictionary<string, int>();

	/// <summary>
	/// Reads Resources/unibillInventory: item elements with id, name, purchaseType and price.
	/// </summary>
	public static void Initialise()
	{
		TextAsset inventory = Resources.Load("unibillInventory") as TextAsset;
		UnibillState state = UnibillState.CRITICAL_ERROR;
		if (inventory != null)
		{
			items.Clear();
			foreach (XElement element in XDocument.Parse(inventory.text).Root.Elements("item"))
			{
				PurchasableItem item = new PurchasableItem();
				item.Id = (string)element.Attribute("id");
				item.name = (string)element.Attribute("name");
				item.PurchaseType = (PurchaseType)Enum.Parse(typeof(PurchaseType), (string)element.Attribute("purchaseType"));
				item.localizedPriceString = (string)element.Attribute("price");
				items[item.Id] = item;
			}
			state = UnibillState.SUCCESS;
		}
		if (onBillerReady != null)
			onBillerReady(state);
	}

	public static PurchasableItem GetPurchasableItemById(string id)
	{
		PurchasableItem item;
		return items.TryGetValue(id, out item) ? item : null;
	}

	public static int GetPurchaseCount(string id)
	{
		int count;
		return purchaseCounts.TryGetValue(id, out count) ? count : 0;
	}

	public static int GetPurchaseCount(PurchasableItem item)
	{
		return GetPurchaseCount(item.Id);
	}

	/// <summary>
	/// No store answers here, so the purchase is unpaid and fails.
	/// </summary>
	public static void initiatePurchase(string id)
	{
		if (onPurchaseFailed != null)
			onPurchaseFailed(GetPurchasableItemById(id));
	}

	public static void restoreTransactions()
	{
		if (onTransactionsRestored != null)
			onTransactionsRestored(true);
	}

	public static void clearTransactions()
	{
		purchaseCounts.Clear();
	}

	/// <summary>
	/// For the tests alone: what a store would have recorded.
	/// </summary>
	internal static void SetPurchaseCount(string id, int count)
	{
		purchaseCounts[id] = count;
	}
}
