/*
 * Keeps the item prefabs in six lists by kind and moves their counts to and from GameData. Init
 * overwrites each prefab's count with its saved one. Lookups search the four gear lists, then
 * specials, then IAP items. Unlocking raises a count to at least 1 and saves it. Gear is handled
 * as one combined list, built fresh on each call.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the item prefabs. Prefabs never wake, so Init loads each item's saved count here; an item
/// never saved keeps its prefab's count.
/// </summary>
public class InventoryManager : MonoSingletonPersistent<InventoryManager>
{
	public List<InventoryItem> weapons = new List<InventoryItem>();
	public List<InventoryItem> armor = new List<InventoryItem>();
	public List<InventoryItem> helmets = new List<InventoryItem>();
	public List<InventoryItem> shields = new List<InventoryItem>();
	public List<InventoryItem> specialItems = new List<InventoryItem>();
	public List<InventoryItem> iapItems = new List<InventoryItem>();

	public override void Init()
	{
		LoadItemCounts(GetWeaponsAndArmorItems());
		LoadItemCounts(specialItems);
		LoadItemCounts(iapItems);
	}

	private void LoadItemCounts(List<InventoryItem> items)
	{
		foreach (InventoryItem item in items)
		{
			// The prefab's own count is the default, so a prefab set to 1 with no saved INV_COUNT_
			// key stays 1.
			item.invCount = GameData.GetItemCount(item.name, item.invCount);
		}
	}

	public List<InventoryItem> GetList(string listName)
	{
		switch (listName)
		{
			case "weapons": return weapons;
			case "armor": return armor;
			case "helmets": return helmets;
			case "shields": return shields;
			case "specialItems": return specialItems;
			case "iapItems": return iapItems;
			// Any other name gives null, so callers must pass one of these six exact strings.
			default: return null;
		}
	}

	public InventoryItem GetItemByName(string itemName)
	{
		// The first match wins, so a name shared by gear and a special finds the gear item.
		InventoryItem item = FindItem(GetWeaponsAndArmorItems(), itemName);
		if (item == null) item = FindItem(specialItems, itemName);
		if (item == null) item = FindItem(iapItems, itemName);
		return item;
	}

	private InventoryItem FindItem(List<InventoryItem> items, string itemName)
	{
		foreach (InventoryItem item in items)
		{
			if (item.name == itemName) return item;
		}
		return null;
	}

	/// <summary>
	/// Unlocks the item: its count is at least 1 and saved.
	/// </summary>
	public void AddItemToInventory(InventoryItem item)
	{
		// A count already 1 or more is kept; 0 or less becomes 1.
		if (item.invCount < 1) item.invCount = 1;
		GameData.SetItemCount(item.name, item.invCount);
		GameData.Save();
	}

	public List<InventoryItem> GetWeaponsAndArmorItems()
	{
		// A new list on each call, in the order weapons, armor, helmets, shields. Changing it
		// leaves the source lists as they are.
		List<InventoryItem> items = new List<InventoryItem>();
		items.AddRange(weapons);
		items.AddRange(armor);
		items.AddRange(helmets);
		items.AddRange(shields);
		return items;
	}
}
