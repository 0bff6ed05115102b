using UnityEngine;

/// <summary>
/// Sits on an item prefab; the item is known by its object's name.
/// </summary>
public class InventoryItem : MonoBehaviour
{
	public enum InventoryType { WEAPON, SHIELD, HELMET, ARMOR, POTION, SPECIAL, IAP, REWARDGOLD, REWARDXP, REWARDGDAILYBONUS }

	public string title;
	public GameObject icon;
	public int invCount;
	public InventoryType inventoryType;
	public int attackPower;
	public int defence;
	public int cost;
	public int xpUnlock;

	public bool checkedLocked()
	{
		return GameData.XP < xpUnlock;
	}
}
