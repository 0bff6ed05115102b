using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The shop screen: one tile per item of the chosen list, and the player's stats.
/// </summary>
public class ShopUI : MonoSingleton<ShopUI>
{
	public GameObject shopItemButton;
	public MenuButton[] tabs;

	public TextMesh goldTxt;
	public TextMesh xpTxt;
	public TextMesh attackTxt;
	public TextMesh defenceTxt;
	public TextMesh healthTxt;

	private List<ShopItemButton> itemButtons = new List<ShopItemButton>();

	void Start()
	{
		SetPlayerStats();
		tabs[0].SimulateButtonTap();
	}

	/// <summary>
	/// Tiles sit in a row to the right of this object, 2.5 units apart.
	/// </summary>
	public void SwitchToItemType(string listName)
	{
		foreach (ShopItemButton button in itemButtons)
		{
			Destroy(button.gameObject);
		}
		itemButtons.Clear();

		List<InventoryItem> items = InventoryManager.Instance.GetList(listName);
		for (int i = 0; i < items.Count; i++)
		{
			Vector3 position = transform.position;
			position.x += 2.5f * i;
			GameObject tile = Instantiate(shopItemButton, position, Quaternion.identity) as GameObject;
			tile.transform.parent = transform;

			ShopItemButton button = tile.GetComponent<ShopItemButton>();
			button.SetItem(items[i]);
			button.Init();
			itemButtons.Add(button);
		}
	}

	public void SetPlayerStats()
	{
		PlayerStatus playerStatus = PlayerStatus.Instance;
		goldTxt.text = playerStatus.gold.ToString();
		xpTxt.text = playerStatus.xpPoints.ToString();
		attackTxt.text = playerStatus.attack.ToString();
		defenceTxt.text = playerStatus.defence.ToString();
		healthTxt.text = playerStatus.healthPoints.ToString();
	}

	public bool IsCurrentInventory(InventoryItem item)
	{
		return PlayerStatus.Instance.CompaireItemWithActive(item);
	}

	public void SetPlayerCurrentItem(InventoryItem item)
	{
		PlayerStatus.Instance.SetActiveItem(item);
		GameData.Save();
		RefreshItemButtons();
	}

	public void RefreshItemButtons()
	{
		foreach (ShopItemButton button in itemButtons)
		{
			button.SetButtonType();
		}
	}

	/// <summary>
	/// Taps the tab that shows the IAP items.
	/// </summary>
	public void GoToGoldScreen()
	{
		foreach (MenuButton tab in tabs)
		{
			if (tab.parameter == "iapItems")
				tab.SimulateButtonTap();
		}
	}
}
