/*
 * Maps saved progress onto PlayerPrefs keys. Ints, strings and enum levels are stored directly,
 * booleans as 1 or 0, and time spans as tick strings. Per-item, per-problem and per-task values go
 * under prefixed keys. Properties and setters only change PlayerPrefs. Save flushes them, and
 * SaveAll first copies every inventory count from InventoryManager. Task keys include
 * QUEST_COMPLETE_COUNT, so raising that count moves every task lookup onto a fresh set of keys.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Saved progress over PlayerPrefs, keyed by the property names. Setters only change the values in
/// memory; Save writes them out.
/// </summary>
public static class GameData
{
	/// <summary>
	/// Every int property below reads 0 and every string property reads an empty string while its
	/// key is unset.
	/// </summary>
	public static int GOLD
	{
		get { return PlayerPrefs.GetInt("GOLD", 0); }
		set { PlayerPrefs.SetInt("GOLD", value); }
	}

	public static int XP
	{
		get { return PlayerPrefs.GetInt("XP", 0); }
		set { PlayerPrefs.SetInt("XP", value); }
	}

	public static int CURRENT_QUEST
	{
		get { return PlayerPrefs.GetInt("CURRENT_QUEST", 0); }
		set { PlayerPrefs.SetInt("CURRENT_QUEST", value); }
	}

	public static int QUEST_COMPLETE_COUNT
	{
		get { return PlayerPrefs.GetInt("QUEST_COMPLETE_COUNT", 0); }
		set { PlayerPrefs.SetInt("QUEST_COMPLETE_COUNT", value); }
	}

	public static string CURRENT_WEAPON
	{
		get { return PlayerPrefs.GetString("CURRENT_WEAPON", string.Empty); }
		set { PlayerPrefs.SetString("CURRENT_WEAPON", value); }
	}

	public static string CURRENT_SHIELD
	{
		get { return PlayerPrefs.GetString("CURRENT_SHIELD", string.Empty); }
		set { PlayerPrefs.SetString("CURRENT_SHIELD", value); }
	}

	public static string CURRENT_HELMET
	{
		get { return PlayerPrefs.GetString("CURRENT_HELMET", string.Empty); }
		set { PlayerPrefs.SetString("CURRENT_HELMET", value); }
	}

	public static string CURRENT_ARMOR
	{
		get { return PlayerPrefs.GetString("CURRENT_ARMOR", string.Empty); }
		set { PlayerPrefs.SetString("CURRENT_ARMOR", value); }
	}

	public static PlayerStatus.MathLevel PLAYER_ADDITION_LEVEL
	{
		// The level is stored as its enum's int value, and an unset key reads as (MathLevel)0.
		get { return (PlayerStatus.MathLevel)PlayerPrefs.GetInt("PLAYER_ADDITION_LEVEL", 0); }
		set { PlayerPrefs.SetInt("PLAYER_ADDITION_LEVEL", (int)value); }
	}

	public static PlayerStatus.MathLevel PLAYER_SUBTRACTION_LEVEL
	{
		get { return (PlayerStatus.MathLevel)PlayerPrefs.GetInt("PLAYER_SUBTRACTION_LEVEL", 0); }
		set { PlayerPrefs.SetInt("PLAYER_SUBTRACTION_LEVEL", (int)value); }
	}

	public static PlayerStatus.MathLevel PLAYER_MULTIPLICATION_LEVEL
	{
		get { return (PlayerStatus.MathLevel)PlayerPrefs.GetInt("PLAYER_MULTIPLICATION_LEVEL", 0); }
		set { PlayerPrefs.SetInt("PLAYER_MULTIPLICATION_LEVEL", (int)value); }
	}

	public static PlayerStatus.MathLevel PLAYER_DIVISION_LEVEL
	{
		get { return (PlayerStatus.MathLevel)PlayerPrefs.GetInt("PLAYER_DIVISION_LEVEL", 0); }
		set { PlayerPrefs.SetInt("PLAYER_DIVISION_LEVEL", (int)value); }
	}

	/// <summary>
	/// Booleans go through GetBool and SetBool, so each one is an int key that reads false until it
	/// is set.
	/// </summary>
	public static bool MATH_TYPE_UNLOCKED_SUBTRACTION
	{
		get { return GetBool("MATH_TYPE_UNLOCKED_SUBTRACTION"); }
		set { SetBool("MATH_TYPE_UNLOCKED_SUBTRACTION", value); }
	}

	public static bool MATH_TYPE_UNLOCKED_MULTIPLICATION
	{
		get { return GetBool("MATH_TYPE_UNLOCKED_MULTIPLICATION"); }
		set { SetBool("MATH_TYPE_UNLOCKED_MULTIPLICATION", value); }
	}

	public static bool MATH_TYPE_UNLOCKED_DIVISION
	{
		get { return GetBool("MATH_TYPE_UNLOCKED_DIVISION"); }
		set { SetBool("MATH_TYPE_UNLOCKED_DIVISION", value); }
	}

	public static bool HAS_COIN_DOUBLER
	{
		get { return GetBool("HAS_COIN_DOUBLER"); }
		set { SetBool("HAS_COIN_DOUBLER", value); }
	}

	public static bool RECEIVED_DAILY_BONUS
	{
		get { return GetBool("RECEIVED_DAILY_BONUS"); }
		set { SetBool("RECEIVED_DAILY_BONUS", value); }
	}

	/// <summary>
	/// Stored as a tick-count string; an unset key gives TimeSpan.Zero.
	/// </summary>
	public static TimeSpan TIME_PLAYED_TOTAL
	{
		get { return GetTime("TIME_PLAYED_TOTAL"); }
		set { SetTime("TIME_PLAYED_TOTAL", value); }
	}

	public static TimeSpan TIME_PLAYED_TODAY
	{
		get { return GetTime("TIME_PLAYED_TODAY"); }
		set { SetTime("TIME_PLAYED_TODAY", value); }
	}

	public static string LAST_PLAYED_DATE
	{
		get { return PlayerPrefs.GetString("LAST_PLAYED_DATE", string.Empty); }
		set { PlayerPrefs.SetString("LAST_PLAYED_DATE", value); }
	}

	/// <summary>
	/// Completion is kept per pass through the quests (QUEST_COMPLETE_COUNT), so a quest met again
	/// after the wrap-around starts with its tasks open.
	/// </summary>
	public static bool GetTaskComplete(int quest, int task)
	{
		return GetBool(TaskKey(quest, task));
	}

	public static void SaveTaskComplete(int quest, int task)
	{
		// Sets the flag and saves at once, unlike the property setters, which leave saving to the
		// caller.
		SetBool(TaskKey(quest, task), true);
		Save();
	}

	private static string TaskKey(int quest, int task)
	{
		// For example, on the first pass (count 0), quest 3 task 1 uses TASK_COMPLETE_0_3_1. After
		// one completed pass it uses TASK_COMPLETE_1_3_1, which starts unset.
		return "TASK_COMPLETE_" + QUEST_COMPLETE_COUNT + "_" + quest + "_" + task;
	}

	/// <summary>
	/// Times the problem was answered right in a row; -1 when it was never answered.
	/// </summary>
	public static int GetProblemStat(string problemString)
	{
		// The key is the problem's text, so two problems with the same text share one count.
		return PlayerPrefs.GetInt("PROBLEM_" + problemString, -1);
	}

	public static void SetProblemStat(string problemString, int value)
	{
		PlayerPrefs.SetInt("PROBLEM_" + problemString, value);
	}

	public static int GetItemCount(string itemName, int defaultCount)
	{
		// defaultCount comes back when the item has no saved count, which lets InventoryManager
		// keep each prefab's own value.
		return PlayerPrefs.GetInt("INV_COUNT_" + itemName, defaultCount);
	}

	public static void SetItemCount(string itemName, int count)
	{
		PlayerPrefs.SetInt("INV_COUNT_" + itemName, count);
	}

	public static void Save()
	{
		PlayerPrefs.Save();
	}

	public static void SaveAll()
	{
		InventoryManager inventoryManager = InventoryManager.Instance;
		// Gear, specials and IAP items are exactly the lists InventoryManager loads, so every
		// loaded count is written back before the flush.
		SaveItemCounts(inventoryManager.GetWeaponsAndArmorItems());
		SaveItemCounts(inventoryManager.specialItems);
		SaveItemCounts(inventoryManager.iapItems);
		Save();
	}

	private static void SaveItemCounts(List<InventoryItem> items)
	{
		foreach (InventoryItem item in items)
		{
			SetItemCount(item.name, item.invCount);
		}
	}

	private static bool GetBool(string key)
	{
		// Any stored int other than 1 reads as false.
		return PlayerPrefs.GetInt(key, 0) == 1;
	}

	private static void SetBool(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}

	private static TimeSpan GetTime(string key)
	{
		// The default "0" parses to zero ticks; a stored string that is not a whole number makes
		// long.Parse throw.
		return new TimeSpan(long.Parse(PlayerPrefs.GetString(key, "0")));
	}

	private static void SetTime(string key, TimeSpan time)
	{
		// A long tick count does not fit PlayerPrefs' 32-bit int, so it is kept as its decimal
		// string.
		PlayerPrefs.SetString(key, time.Ticks.ToString());
	}
}
