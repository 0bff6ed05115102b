using UnityEngine;

public class ShopManager : MonoSingleton<ShopManager>
{
	/// <summary>
	/// Buying a special adds one to its count; buying gear unlocks it without equipping it. Without
	/// enough gold the alert offers the gold screen instead.
	/// </summary>
	public void BuyItem(InventoryItem item)
	{
		if (PlayerStatus.Instance.gold < item.cost)
		{
			Alert.Instance.ShowGoldAlert(TextManager.GetText("Alert").ToUpper(), TextManager.GetText("Alert Not Enough Gold"));
			return;
		}

		PlayerStatus.Instance.gold -= item.cost;
		if (item.inventoryType == InventoryItem.InventoryType.SPECIAL)
			item.invCount++;
		else
			InventoryManager.Instance.AddItemToInventory(item);

		GameData.SaveAll();
		ShopUI.Instance.RefreshItemButtons();
	}

	public void IAPComplete(string productId)
	{
		TitleScreenManager.UnlockProduct(productId);
		ShopUI.Instance.RefreshItemButtons();
	}
}
