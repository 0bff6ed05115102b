/*
 * Checks the rules that the player-facing jobs rest on: problem text and answers, engagement and
 * damage math, quest wraparound, reward amounts, gear stats, shop tile states, purchase alerts,
 * text wrapping and the daily time reset. Most tests call Play.Reset or Play.Start and set
 * GameData before loading a scene. They then call the managers directly instead of tapping.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules the jobs rest on.
public class RuleTests
{
	[Fact]
	public void ProblemStringsAndSolutions()
	{
		// Indexed by the operator's integer value, so the enum order must be add, subtract,
		// multiply, divide. Division of 3 and 4 shows 12÷3 with answer 4.
		string[] expected = { "3+4=7", "7-3=4", "3×4=12", "12÷3=4" };
		foreach (Problem.Operator type in Enum.GetValues(typeof(Problem.Operator)))
		{
			Problem problem = new Problem().NewProblem(3, 4, type);
			Assert.Equal(expected[(int)type], problem.problemString + "=" + problem.solution);
		}
	}

	[Fact]
	public void EngagementDamageAndHealing()
	{
		Play.Start("Battle");
		BattleManager battle = BattleManager.Instance;
		foreach (int index in new[] { -1, 0, 2, 3 })
		{
			battle.battleEngagementIndex = index;
			// An index below 0 is HARD, 0 to 2 is JUSTRIGHT, and 3 or more is EASY.
			Assert.Equal(index < 0 ? "HARD" : index < 3 ? "JUSTRIGHT" : "EASY", battle.battleEngagement.ToString());
		}
		Enemy enemy = Enemy.Instance;
		enemy.SetHealth(30);
		// Asserted right after StartCoroutine, so the damage must land before the coroutine's
		// first yield. 5.9 damage takes 30 to 25, which drops the fraction.
		battle.StartCoroutine(battle.ApplyDamageToEnemy(5.9f));
		Assert.Equal(25, enemy.health);
		enemy.SetHealth(10.5f);
		// 10.9 damage on 10.5 health leaves exactly 0 and marks the enemy dead.
		battle.StartCoroutine(battle.ApplyDamageToEnemy(10.9f));
		Assert.Equal(0, enemy.health);
		Assert.True(enemy.isDead);
		PlayerController.Instance.SetHealth(battle.playerMaxHealth - 5);
		// Healing stops at the maximum: 5 below the maximum plus 20 gives the maximum.
		battle.ApplyHealthToPlayer(20);
		Assert.Equal(battle.playerMaxHealth, PlayerController.Instance.health);
		Assert.Equal(0, Host.errors);
	}

	[Fact]
	public void QuestsWrapAroundAndTasksAreSaved()
	{
		Play.Reset();
		GameData.CURRENT_QUEST = 3;
		Play.Load("TitleScreen");
		Play.Wait(0.1f);
		QuestManager quests = QuestManager.Instance;
		Quest quest = quests.GetCurrentQuest();
		// Quest 3 has two description pages and two hard battle tasks.
		Assert.Equal(2, quest.description.Count);
		Assert.Equal("0 TROLL MOUNTAINS HARD BATTLE|1 DRAGON CASTLE HARD BATTLE",
			string.Join("|", quest.tasks.Select(t => string.Join(" ", t.id, t.enemy, t.location, t.difficulty, t.taskType))));
		// Completing only task 1 keeps the same quest object current.
		quests.TaskComplete(quest.tasks[1]);
		Assert.True(GameData.GetTaskComplete(3, 1));
		Assert.False(GameData.GetTaskComplete(2, 1));
		Assert.Same(quest, quests.GetCurrentQuest());
		// Completing task 0 as well wraps to quest 1, sets the completion count to 1 and clears
		// quest 3's saved tasks.
		quests.TaskComplete(quest.tasks[0]);
		Assert.Equal(3, quests.GetCurrentQuest().tasks.Count);
		Assert.Equal("1 1", GameData.CURRENT_QUEST + " " + GameData.QUEST_COMPLETE_COUNT);
		Assert.False(GameData.GetTaskComplete(3, 1));
		// Two debug steps reach quest 3 with the count unchanged; a third reaches quest 2 and
		// raises the count to 2.
		quests.DebugNextQuest();
		quests.DebugNextQuest();
		Assert.Equal("3 1", GameData.CURRENT_QUEST + " " + GameData.QUEST_COMPLETE_COUNT);
		quests.DebugNextQuest();
		Assert.Equal("2 2", GameData.CURRENT_QUEST + " " + GameData.QUEST_COMPLETE_COUNT);
		Assert.Equal(0, Host.errors);
	}

	static string Unlocked()
	{
		// Keeps reward items whose inventory type is ARMOR or earlier in the enum, joined by comma
		// and space.
		return string.Join(", ", RewardsManager.Instance.rewardItems.Where(i => i.inventoryType <= InventoryItem.InventoryType.ARMOR).Select(i => i.name));
	}

	[Fact]
	public void RewardAmounts()
	{
		Play.Reset();
		GameManager.wonLastBattle = true;
		GameData.HAS_COIN_DOUBLER = true;
		Play.Load("Rewards");
		Play.Wait(0.3f);
		// With the coin doubler, a won battle gives 20 gold.
		Assert.Equal(20, GameData.GOLD);
		Assert.Equal("Sword Iron, Helmet Leather, Shield Wooden", Unlocked());
		GameManager.Instance.paid = true;
		GameManager.timePlayedToday = GameManager.dailyBonusAmount;
		Play.Load("Rewards");
		Play.Wait(0.3f);
		// When paid with the daily bonus due, the reward is 40 plus a 200 bonus. The third load
		// adds only 40, and dailyBonusGold is 0.
		Assert.Equal(20 + 40 + 200, GameData.GOLD);
		Assert.Equal("Sword Steel, Armor Chain, Shield Iron", Unlocked());
		Play.Load("Rewards");
		Play.Wait(0.3f);
		Assert.Equal(260 + 40, GameData.GOLD);
		Assert.Equal(0, RewardsManager.Instance.dailyBonusGold);
		Assert.Equal(0, Host.errors);
	}

	[Fact]
	public void PlayerStatusGear()
	{
		Play.Reset();
		GameData.CURRENT_WEAPON = "Sword Steel";
		Play.Load("Shop");
		PlayerStatus status = PlayerStatus.Instance;
		// Loading the shop fills the default armor and helmet; the shield is empty, so the joined
		// string ends in a space.
		Assert.Equal("Sword Steel Armor Leather Helmet Hair ", string.Join(" ", GameData.CURRENT_WEAPON, GameData.CURRENT_ARMOR, GameData.CURRENT_HELMET, GameData.CURRENT_SHIELD));
		Assert.Equal(1, InventoryManager.Instance.GetItemByName("Helmet Hair").invCount);
		// The tuple is attack, defence and health points.
		Assert.Equal((16, 2, 102), (status.attack, status.defence, status.healthPoints));
		foreach (string name in new[] { "Shield Iron", "Armor Plate", "Helmet Iron" })
			status.SetActiveItem(InventoryManager.Instance.GetItemByName(name));
		Assert.Equal((16, 20, 120), (status.attack, status.defence, status.healthPoints));
	}

	static string States()
	{
		return string.Join(" ", Play.All<ShopItemButton>().Select(b => b.itemState));
	}

	[Fact]
	public void ShopTileStates()
	{
		Play.Reset();
		GameData.XP = 20;
		GameData.HAS_COIN_DOUBLER = true;
		foreach (string name in new[] { "Sword Golden", "Fire Attack", "subtraction" })
			GameData.SetItemCount(name, 1);
		Play.Load("Shop");
		// With 20 XP and the golden sword owned, the weapon tab shows these four states.
		Assert.Equal("ACTIVE BUY LOCKED EQUIP", States());
		Play.Tap("Shop Tabs/Specials Tab");
		Assert.Equal("SPECIAL SPECIALACTIVE", States());
		Play.Tap("Shop Tabs/Gold Tab");
		Assert.Equal("IAP IAP IAP IAP IAPOWNED", States());
	}

	[Fact]
	public void OwnedAndWaitingPurchases()
	{
		Play.Start("TitleScreen");
		// A product the store already counts as bought gives the already-owned alert.
		Unibiller.SetPurchaseCount("com.cyrobex.math.division", 1);
		IAPManager.Instance.PurchaseItem("com.cyrobex.math.division");
		Assert.Equal(Play.Wrapped("Alert Already Owned"), Play.Text("Alert/alert description txt"));
		// While the store is not ready, the alert waits; initialising the store then turns it into
		// the failed alert.
		IAPManager.isReady = false;
		IAPManager.Instance.PurchaseItem("com.cyrobex.math.subtraction");
		Assert.Equal(Play.Wrapped("Alert Communicating With Store"), Play.Text("Alert/alert description txt"));
		Unibiller.Initialise();
		Assert.Equal(Play.Wrapped("Alert Purchase Failed"), Play.Text("Alert/alert description txt"));
	}

	[Fact]
	public void WrapText()
	{
		Assert.Equal("aaa bbb\nccc\ndddd", TextManager.WrapText("aaa bbb ccc dddd", 7));
		// A word longer than the width is kept whole on its own line.
		Assert.Equal("a\nverylongword\nb", TextManager.WrapText("a verylongword b", 5));
	}

	[Fact]
	public void NewDayResetsTodaysTime()
	{
		Play.Reset();
		// With today's date the saved today time is kept.
		GameData.LAST_PLAYED_DATE = DateTime.Now.ToString("yyyy-MM-dd");
		GameData.TIME_PLAYED_TOTAL = new TimeSpan(0, 20, 0);
		GameData.TIME_PLAYED_TODAY = new TimeSpan(0, 10, 0);
		GameManager.recievedDailyBonus = true;
		GameManager.SetupTime();
		Assert.Equal(new TimeSpan(0, 10, 0), GameManager.timePlayedToday);
		// An earlier date resets today's time to zero, keeps the total and clears the daily bonus
		// flag.
		GameData.LAST_PLAYED_DATE = "2000-01-01";
		GameManager.SetupTime();
		Assert.Equal(TimeSpan.Zero, GameManager.timePlayedToday);
		Assert.Equal(new TimeSpan(0, 20, 0), GameManager.timePlayedTotal);
		Assert.False(GameManager.recievedDailyBonus);
	}
}
