/*
 * An inventory item with a special kind, effect and sound.
 */
using UnityEngine;

public class InventoryItemSpecial : InventoryItem
{
	public enum SpecialType { HEALTH, ATTACK }

	public SpecialType specialType;
	public GameObject specialEffect;
	public AudioClip audioClip;
}
