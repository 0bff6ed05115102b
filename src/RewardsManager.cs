/*
 * Applies post-battle rewards when the scene starts: XP and gold are added to PlayerStatus and
 * saved at once. A coroutine then builds rewardItems in a fixed order and hands off to
 * RewardsUI.Setup. The before and after values stay in public fields for RewardsUI to display.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class RewardsManager : MonoSingleton<RewardsManager>
{
	public List<InventoryItem> rewardItems;
	
	public int previousXP;
	public int newXP;
	public int previousGold;
	public int newGold;
	/// <summary>
	/// Stays zero unless the daily bonus was earned; RewardsUI adds it to newGold for display.
	/// </summary>
	public int dailyBonusGold;
	
	public InventoryItem XPRewardItem;
	public InventoryItem GoldRewardItem;
	public InventoryItem DialyBonusRewardItem;
	
	// Use this for initialization
	void Start ()
	{
		previousXP = PlayerStatus.Instance.xpPoints;
		newXP = previousXP + GetXpBonusAmount();
		PlayerStatus.Instance.xpPoints = newXP;
		
		SetPlayerGold();
		GameData.Save();
		StartCoroutine(GetRewards());
	    AudioManager.Instance.PlayMusic(AudioManager.Instance.rewardsMusic);
	}
	
	
	/// <summary>
	/// Runs before GetDailyTimeBonusRewardItem sets recievedDailyBonus, so both daily bonus checks
	/// give the same answer.
	/// </summary>
	private void SetPlayerGold()
	{
		previousGold = PlayerStatus.Instance.gold;
		newGold = previousGold + GetGoldBonusAmount();
		
		if (DidEarnDailyBonus()) {
			dailyBonusGold = GetDailyBonusGoldAmount();
		}
		
		PlayerStatus.Instance.gold = newGold + dailyBonusGold;
	}
	
	
	public int  GetXpBonusAmount()
	{
		if (GameManager.wonLastBattle) {
			return GameManager.XPWinAmount;
		}
			
		return GameManager.XPLoseAmount;

	}
	
	
	/// <summary>
	/// A base amount chosen by battle result is doubled for the coin doubler and again for paid
	/// builds: a base of 10 becomes 20 with one and 40 with both.
	/// </summary>
	public int GetGoldBonusAmount()
	{
		int amount = 0;
		
		if (GameManager.wonLastBattle) {
			amount = GameManager.GoldWinAmount;
		}
		else {
			amount = GameManager.GoldLoseAmount;
		}
		
		if (GameData.HAS_COIN_DOUBLER)
		{
			amount *= 2;
		}
		
		if (GameManager.Instance.paid)
		{
			amount *= 2;
		}

		return amount;
	}
	
	
	public int GetDailyBonusGoldAmount()
	{
		int amount = GameManager.DaliyBonusGoldAmount;
		
		if (GameData.HAS_COIN_DOUBLER)
		{
			amount *= 2;
		}
		
		if (GameManager.Instance.paid)
		{
			amount *= 2;
		}
		
		return amount;
	}


	
	// rewards
	// after battles we receive rewards
	// 1 RewardXPItem
	// 2 RewardGoldItem
	// 3 Bonus Item - a random special item
	// 4 Unlock Items -  weapon or armour
	// 5 Daily Bonus Item -  Because the user can play the game as much as they want, we encoarage them to come back.
	
	private IEnumerator GetRewards()
	{
		// Each step does its work when called and returns null, so yield return null spaces the
		// steps one frame apart; Setup runs only after all five.
		yield return GetXPRewardItem();
		yield return GetGoldRewardItem();
		yield return GetBonusRewardItems();
		yield return GetUnlockRewardItems();
		yield return GetDailyTimeBonusRewardItem();
		
		RewardsUI.Instance.Setup();
		yield break;
	}

	
	private IEnumerator GetXPRewardItem()
	{
		//We do nnot create new as that resets the propoerties.
		rewardItems.Add(XPRewardItem);
		return null;
	}

	
	private IEnumerator GetGoldRewardItem()
	{
		//We do nnot create new as that resets the propoerties.
		rewardItems.Add(GoldRewardItem);
	    return null;
	}
	
	private IEnumerator DailyBonusRewardItem()
	{
		rewardItems.Add(GoldRewardItem);
		return null;
	}

		
	private IEnumerator GetBonusRewardItems()
	{
		// The integer Random.Range excludes its upper bound; specialItems must not be empty. The
		// count is raised here, so the bonus is granted as well as shown.
		var index = UnityEngine.Random.Range(0, InventoryManager.Instance.specialItems.Count);
		var item = InventoryManager.Instance.specialItems[index];
		rewardItems.Add(item);

		item.invCount += 1;
		return null;
	}
	
	

	
	private IEnumerator GetUnlockRewardItems()
	{

		List <InventoryItem > rewardableObjs = InventoryManager.Instance.GetWeaponsAndArmorItems();
		

		
		
		foreach (InventoryItem i in rewardableObjs)
		{
			// Only thresholds in (previousXP, newXP] count as new unlocks: from 90 to 140 XP, 100
			// and 140 qualify, 90 does not.
			if (i.xpUnlock <= newXP && i.xpUnlock > previousXP) {
				rewardItems.Add(i);
			}
		}
		
		return null;
	}
	
	
	private IEnumerator GetDailyTimeBonusRewardItem()
	{
		if (DidEarnDailyBonus())
		{
			GameManager.recievedDailyBonus = true;
			rewardItems.Add(DialyBonusRewardItem);
		}

		return null;
	}
	
	
	
	/// <summary>
	/// True when play time today has reached dailyBonusAmount and no bonus was given yet: a 10
	/// minute target with 12 minutes played leaves a negative difference.
	/// </summary>
	private bool DidEarnDailyBonus()
	{
		TimeSpan dif = GameManager.dailyBonusAmount.Subtract(GameManager.timePlayedToday);
		if (dif.CompareTo(TimeSpan.Zero) <= 0 && !GameManager.recievedDailyBonus)
		{
			return true;
		}		
		else
		{
			return false;
		}
	}
}
