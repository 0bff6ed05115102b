/*
 * Plays the game's scenes the way a player would, through the Play helpers. Each test resets or
 * starts a scene, taps objects by hierarchy path, and advances frames with Wait or Until. It then
 * checks both the text meshes on screen and the values saved in GameData. The small static helpers
 * find an answer option, a shop tile or a child label, so tests can act without knowing the
 * layout. Play.Reset clears the shared static game state, so tests that set GameData first call it
 * before loading. Most tests end by asserting Host.errors is still zero.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each job as a player meets it, through the player's own scenes.
public class JobTests
{
	/// <summary>
	/// Uses the same year-month-day form that tests store in LAST_PLAYED_DATE, so the saved play
	/// time counts as today's and is not reset.
	/// </summary>
	static string Today = DateTime.Now.ToString("yyyy-MM-dd");

	/// <summary>
	/// The loop returns inside its first pass, so this reads the first child's TextMesh; a parent
	/// with no children gives null.
	/// </summary>
	static string ChildText(Component parent)
	{
		foreach (Transform child in parent.transform) return child.GetComponent<TextMesh>().text;
		return null;
	}

	/// <summary>
	/// int.Parse throws if the option's label is not a plain integer.
	/// </summary>
	static int Value(AnswerOption option)
	{
		return int.Parse(option.transform.Find("answer option txt").GetComponent<TextMesh>().text);
	}

	/// <summary>
	/// Taps the first option whose match with the solution equals right. For example, with solution
	/// 7 and options 3, 7, 9, 12, true taps 7 and false taps 3; First throws if no option fits.
	/// </summary>
	static void Answer(bool right)
	{
		int solution = ProblemManager.Instance.GetComponent<Problem>().solution;
		Play.Tap(ProblemManager.Instance.answerOptions.First(o => (Value(o) == solution) == right).gameObject);
	}

	/// <summary>
	/// Single throws unless exactly one tile on the open tab has this item name, so switch tabs
	/// before asking for another tab's item.
	/// </summary>
	static ShopItemButton Tile(string name)
	{
		return Play.All<ShopItemButton>().Single(b => b.invItem.name == name);
	}

	[Fact]
	public void TitleButtonsChangeScene()
	{
		// Each pair is a title button and the scene it should load; Start resets before every
		// pair, so each tap begins from a fresh title screen.
		foreach (string[] button in new[] { new[] { "Play", "Map" }, new[] { "Shop", "Shop" }, new[] { "Report", "Report" } })
		{
			Play.Start("TitleScreen");
			Play.Tap("Title Menu/" + button[0]);
			Assert.Equal(button[1], Application.loadedLevelName);
			Assert.Equal(0, Host.errors);
		}
	}

	[Fact]
	public void QuestMap()
	{
		Play.Start("Map");
		Play.Wait(0.1f);
		Quest quest = QuestManager.Instance.GetCurrentQuest();
		// Newlines become spaces because the dialog shows the description wrapped over several
		// lines.
		Assert.Equal(quest.description[0], Play.Text("Quest Dialog/quest dialog txt").Replace("\n", " "));
		// The first Close moves to the second description page; only the second Close removes the
		// dialog.
		Play.Tap("Quest Dialog/Close");
		Assert.Equal(quest.description[1], Play.Text("Quest Dialog/quest dialog txt").Replace("\n", " "));
		Play.Tap("Quest Dialog/Close");
		Assert.Null(GameObject.Find("Quest Dialog"));
		// After the description has been read, reloading the map does not show the dialog again.
		Play.Load("Map");
		Play.Wait(0.1f);
		Assert.Null(GameObject.Find("Quest Dialog"));
		QuestIcon[] icons = Play.All<QuestIcon>();
		// One icon per task, in the quest's task order.
		Assert.Equal(quest.tasks, icons.Select(i => i.task));
		Play.Tap(icons[1].gameObject);
		Assert.Equal("Battle", Application.loadedLevelName);
		Play.Wait(0.2f);
		// The battle labels its enemy and arena children with the tapped task's enemy and
		// location.
		Assert.Equal(quest.tasks[1].enemy.ToString(), ChildText(Enemy.Instance));
		Assert.Equal(quest.tasks[1].location.ToString(), ChildText(Arena.Instance));

		Play.Reset();
		// With task 0 of quest 0 already done, tapping its icon leaves the player on the Map.
		GameData.SaveTaskComplete(0, 0);
		Play.Load("Map");
		Play.Wait(0.1f);
		Play.Tap(Play.All<QuestIcon>()[0].gameObject);
		Assert.Equal("Map", Application.loadedLevelName);
		// Completing task 1 as well finishes quest 0, so the reload shows quest 1 and its dialog
		// again.
		GameData.SaveTaskComplete(0, 1);
		Play.Load("Map");
		Play.Wait(0.1f);
		quest = QuestManager.Instance.GetCurrentQuest();
		Assert.Equal(1, GameData.CURRENT_QUEST);
		Assert.Equal(quest.tasks, Play.All<QuestIcon>().Select(i => i.task));
		Assert.Equal(quest.description[0], Play.Text("Quest Dialog/quest dialog txt").Replace("\n", " "));
		Play.Tap("Quest Dialog/Close");
		Assert.Null(GameObject.Find("Quest Dialog"));
		Assert.Equal(0, Host.errors);
	}

	static void EnemyHit(PlayerController player, float health)
	{
		Play.Until(() => player.health < health);
		// Enemy damage must fall from half the attack power, rounded down, up to the full attack
		// power: with attackPower 9 the loss is 4 to 9.
		Assert.InRange(health - player.health, Mathf.Floor(Enemy.Instance.attackPower / 2), Enemy.Instance.attackPower);
	}

	[Fact]
	public void BattleTurns()
	{
		Play.Start("Battle");
		// The problem label starts empty and fills a few frames after the battle loads.
		Play.Until(() => Play.Text("Problem UI/problem txt") != "");
		Problem problem = ProblemManager.Instance.GetComponent<Problem>();
		Assert.Equal(problem.problemString, Play.Text("Problem UI/problem txt"));
		int[] values = ProblemManager.Instance.answerOptions.Select(Value).ToArray();
		// There are four distinct choices and the solution is one of them.
		Assert.Equal(4, values.Distinct().Count());
		Assert.Contains(problem.solution, values);

		Enemy enemy = Enemy.Instance;
		PlayerController player = PlayerController.Instance;
		float enemyHealth = enemy.health, playerHealth = player.health;
		// A wrong answer lets the enemy strike and leaves the enemy's health unchanged.
		Answer(false);
		Answer(true); // only the first answer counts
		EnemyHit(player, playerHealth);
		Assert.Equal(enemyHealth, enemy.health);
		Assert.Equal(player.health.ToString(), Play.Text("player health/health txt"));
		// Each right answer lowers enemy health by the player's attack, clamped at 0. The loop
		// ends when the enemy reaches 0; otherwise the enemy strikes back. With enemy health 12
		// and attack 10, the health goes 12, then 2, then 0.
		while (true)
		{
			Play.Wait(1.2f);
			enemyHealth = enemy.health;
			playerHealth = player.health;
			Answer(true);
			Play.Until(() => enemy.health < enemyHealth);
			Assert.Equal(Math.Max(enemyHealth - PlayerStatus.Instance.attack, 0), enemy.health);
			Assert.Equal(enemy.health.ToString(), Play.Text("enemy health/health txt"));
			if (enemy.health == 0) break;
			EnemyHit(player, playerHealth);
		}
		Assert.True(enemy.isDead);
		// Defeating the first battle's enemy saves task 0 of quest 0 as complete.
		Assert.True(GameData.GetTaskComplete(0, 0));
		// The scene is still Battle 5.8 s after the kill and Rewards 0.5 s later, which pins the
		// switch between the two checks.
		Play.Wait(5.8f);
		Assert.Equal("Battle", Application.loadedLevelName);
		Play.Wait(0.5f);
		Assert.Equal("Rewards", Application.loadedLevelName);
		Assert.Equal(0, Host.errors);
	}

	[Fact]
	public void Specials()
	{
		Play.Reset();
		// The counts are set before Battle loads so the special buttons exist when it starts.
		GameData.SetItemCount("Health Potion", 2);
		GameData.SetItemCount("Fire Attack", 1);
		Play.Load("Battle");
		Play.Wait(1.5f);
		BattleSpecialAttackButton[] buttons = BattleUIManager.Instance.battleSpecialAttackButtons.ToArray();
		BattleSpecialAttackButton heal = buttons.Single(b => b.invItem.specialType == InventoryItemSpecial.SpecialType.HEALTH);
		BattleSpecialAttackButton fire = buttons.Single(b => b.invItem.specialType == InventoryItemSpecial.SpecialType.ATTACK);
		PlayerController player = PlayerController.Instance;
		float maximum = BattleManager.Instance.playerMaxHealth;
		// Tapping heal at full health spends no potion, so the count stays 2.
		Play.Tap(heal.gameObject);
		Play.Wait(1.2f);
		Assert.Equal(2, heal.invItem.invCount);
		player.SetHealth(maximum - 30);
		// Each potion adds a fifth of the maximum, capped at the maximum. With a maximum of 100:
		// 70 becomes 90, then 100 instead of 110.
		foreach (float expected in new[] { maximum - 30 + maximum / 5, maximum })
		{
			Play.Tap(heal.gameObject);
			Assert.Equal(expected, player.health);
			Assert.Equal(expected.ToString(), Play.Text("player health/health txt"));
			Play.Wait(1.2f);
		}
		Assert.Equal(0, heal.invItem.invCount);
		Assert.Equal(2, GameManager.potionsUsed);
		heal.invItem.invCount = 1;
		player.SetHealth(maximum - 60);
		// Only one potion is left, so the second tap 0.3 s later adds no more health and
		// potionsUsed rises only from 2 to 3.
		Play.Tap(heal.gameObject);
		Play.Wait(0.3f);
		Play.Tap(heal.gameObject);
		Play.Wait(1.2f);
		Assert.Equal(maximum - 60 + maximum / 5, player.health);
		Assert.Equal(0, heal.invItem.invCount);
		Assert.Equal(3, GameManager.potionsUsed);

		// Each tap toggles the fire attack: on, off, on.
		foreach (bool activated in new[] { true, false, true })
		{
			Play.Tap(fire.gameObject);
			Assert.Equal(activated, fire.isActivated);
		}
		float enemyHealth = Enemy.Instance.health;
		Answer(true);
		Play.Until(() => Enemy.Instance.health < enemyHealth);
		// An activated fire attack adds its attackPower to the player's attack for one right
		// answer, then is used up and switched off.
		Assert.Equal(enemyHealth - PlayerStatus.Instance.attack - fire.invItem.attackPower, Enemy.Instance.health);
		Assert.Equal(0, fire.invItem.invCount);
		Assert.False(fire.isActivated);
		// potionsUsed counts the fire attack too, going from 3 to 4.
		Assert.Equal(4, GameManager.potionsUsed);
		Assert.Equal(0, Host.errors);
	}

	[Fact]
	public void RewardCards()
	{
		Play.Reset();
		GameManager.wonLastBattle = true;
		GameData.XP = 15;
		GameData.GOLD = 7;
		GameData.LAST_PLAYED_DATE = Today;
		// Play time already at the bonus amount makes the daily bonus card appear last.
		GameData.TIME_PLAYED_TODAY = GameManager.dailyBonusAmount;
		Play.Load("Rewards");
		Play.Wait(0.3f);
		// Exactly one special item gets count 1 from the rewards, and Single finds it.
		InventoryItem bonus = InventoryManager.Instance.specialItems.Single(i => i.invCount == 1);
		// Each entry is title A, title B, XP label and gold label while that card is shown. XP
		// already reads 35 (15 + 20), while gold climbs from 7 to 17 after the gold card and to 67
		// after the bonus.
		string[] cards = { "YOU EARNED|20 XP|35|7", "YOU EARNED|10 GOLD|35|17", "YOU COLLECTED|" + bonus.title.ToUpper() + " POTION|35|17",
			"UNLOCKED NEW ITEM|SWORD IRON|35|17", "UNLOCKED NEW ITEM|HELMET LEATHER|35|17", "UNLOCKED NEW ITEM|SHIELD WOODEN|35|17",
			"YOU EARNED THE DAILY BONUS|50 GOLD|35|67" };
		RewardsUI ui = RewardsUI.Instance;
		foreach (string expected in cards)
		{
			// Cards come one at a time; the stats panel and the option-button animation appear
			// only after the last card.
			RewardsItemBtn card = Play.All<RewardsItemBtn>().Single();
			Assert.Equal(expected, string.Join("|", card.titleAtxt.text, card.titleBtxt.text, ui.xpTxt.text, ui.goldTxt.text));
			Assert.Empty(Play.All<RewardStats>());
			Assert.False(ui.rewardOptionButtons.animation.isPlaying);
			Play.Tap(card.gameObject);
		}
		Assert.Empty(Play.All<RewardsItemBtn>());
		Assert.Single(Play.All<RewardStats>());
		Assert.True(ui.rewardOptionButtons.animation.isPlaying);
		Assert.Null(GameObject.Find("Rewards UI/Option Buttons/Replay"));
		Assert.NotNull(GameObject.Find("Rewards UI/Option Buttons/Map"));
		Assert.Equal(35, GameData.XP);
		Assert.Equal(67, GameData.GOLD);
		// After Quit, the test reads PlayerPrefs.txt and expects a line with the key and value
		// separated by a tab.
		Application.Quit();
		Assert.Contains("INV_COUNT_" + bonus.name + "\t1", File.ReadAllLines("PlayerPrefs.txt"));
		Assert.Equal(0, Host.errors);

		// Start resets wonLastBattle to false, and after a lost battle a Replay button appears
		// once the cards are cleared.
		Play.Start("Rewards");
		Play.Wait(0.3f);
		while (Play.All<RewardsItemBtn>().Length > 0) Play.Tap(Play.All<RewardsItemBtn>()[0].gameObject);
		Assert.NotNull(GameObject.Find("Rewards UI/Option Buttons/Replay"));
	}

	[Fact]
	public void ShopAndPurchases()
	{
		Play.Reset();
		GameData.XP = 40;
		GameData.GOLD = 50;
		Play.Load("Shop");
		// 40 XP is not enough for the golden sword; OK closes the alert.
		Play.Tap(Tile("Sword Golden").gameObject);
		Assert.Equal(Play.Wrapped("Alert Not Enough XP"), Play.Text("Alert/alert description txt"));
		Play.Tap("Alert/OK btn");
		Assert.Null(GameObject.Find("Alert/alert slate"));

		// The first tap buys the iron sword (50 to 30 gold, attack label 11); a second tap equips
		// it, giving attack 13 and state ACTIVE.
		Play.Tap(Tile("Sword Iron").gameObject);
		Assert.Equal("30", Play.Text("Player Stats/gold txt"));
		Assert.Equal(1, Tile("Sword Iron").invItem.invCount);
		Assert.Equal("11", Play.Text("Player Stats/attack txt"));
		Play.Tap(Tile("Sword Iron").gameObject);
		Assert.Equal("Sword Iron", GameData.CURRENT_WEAPON);
		Assert.Equal("13", Play.Text("Player Stats/attack txt"));
		Assert.Equal(ShopItemButton.ItemState.ACTIVE, Tile("Sword Iron").itemState);

		Play.Tap("Shop Tabs/Specials Tab");
		// The potion costs 15 gold, taking 30 to 15.
		Play.Tap(Tile("Health Potion").gameObject);
		Assert.Equal(1, Tile("Health Potion").invItem.invCount);
		Assert.Equal(15, GameData.GOLD);

		Play.Tap("Shop Tabs/Armor Tab");
		Play.Tap(Tile("Armor Chain").gameObject);
		Assert.Equal(Play.Wrapped("Alert Not Enough Gold"), Play.Text("Alert/alert description txt"));
		Assert.Equal(0, Tile("Armor Chain").invItem.invCount);
		// Yes on the not-enough-gold alert switches the tiles to the in-app purchase items.
		Play.Tap("Alert/Yes btn");
		Assert.Null(GameObject.Find("Alert/alert slate"));
		Assert.Equal(InventoryManager.Instance.iapItems, Play.All<ShopItemButton>().Select(b => b.invItem));

		Play.Tap(Tile("subtraction").gameObject);
		// The gate asks a question whose first and third space-separated tokens are multiplied; "6
		// x 7" needs the button whose parameter is "42".
		string[] question = Play.Text("ParentGate/gate/question txt").Split(' ');
		string solution = (int.Parse(question[0]) * int.Parse(question[2])).ToString();
		Play.Tap(ParentGate.Instance.answerButtons.Single(b => b.parameter == solution).gameObject);
		Assert.Null(GameObject.Find("ParentGate/gate"));
		// Here the purchase fails after the gate, so subtraction stays locked and its tile stays
		// IAP.
		Assert.Equal(Play.Wrapped("Alert Purchase Failed"), Play.Text("Alert/alert description txt"));
		Assert.False(GameData.MATH_TYPE_UNLOCKED_SUBTRACTION);
		Assert.Equal(ShopItemButton.ItemState.IAP, Tile("subtraction").itemState);

		// Add XP changes nothing outside debug; restarting with debug true makes the same tap show
		// 100 XP.
		Play.Tap("Shop Buttons/Add XP");
		Assert.Equal(40, GameData.XP);
		Assert.Equal(0, Host.errors);
		Play.Start("Shop", true);
		Play.Tap("Shop Buttons/Add XP");
		Assert.Equal("100", Play.Text("Player Stats/xp txt"));
	}

	[Fact]
	public void RestorePurchases()
	{
		Play.Reset();
		// The store reports one multiplication purchase, so the restore unlocks only
		// multiplication.
		Unibiller.SetPurchaseCount("com.cyrobex.math.multiplication", 1);
		Play.Load("TitleScreen");
		Assert.False(GameData.MATH_TYPE_UNLOCKED_MULTIPLICATION);
		Play.Tap("Title Menu/Restore Purchases");
		Assert.True(GameManager.DidRestorePurchases);
		Assert.Equal(Play.Wrapped("Alert Purchases Restored"), Play.Text("Alert/alert description txt"));
		Assert.Equal("False True False False", string.Join(" ", GameData.MATH_TYPE_UNLOCKED_SUBTRACTION, GameData.MATH_TYPE_UNLOCKED_MULTIPLICATION,
			GameData.MATH_TYPE_UNLOCKED_DIVISION, GameData.HAS_COIN_DOUBLER));
		Play.Tap("Alert/OK btn");
		// A second restore after the first shows no alert.
		Play.Tap("Title Menu/Restore Purchases");
		Assert.Null(GameObject.Find("Alert/alert slate"));
		Assert.Equal(0, Host.errors);
	}

	[Fact]
	public void ReportCard()
	{
		Play.Reset();
		GameData.LAST_PLAYED_DATE = Today;
		// One hour with zero hours omitted: 1:02:03 shows hours, while 0:04:05 starts at minutes.
		GameData.TIME_PLAYED_TOTAL = new TimeSpan(1, 2, 3);
		GameData.TIME_PLAYED_TODAY = new TimeSpan(0, 4, 5);
		// Seeds 1+1 through 5+5 with stat 1 and 20+20 with stat 7.
		for (int i = 1; i <= 5; i++)
			for (int j = 1; j <= 5; j++) GameData.SetProblemStat(i + "+" + j, 1);
		GameData.SetProblemStat("20+20", 7);
		Play.Load("Battle");
		Play.Until(() => Play.Text("Problem UI/problem txt") != "");
		string answered = Play.Text("Problem UI/problem txt");
		Answer(true);
		Play.Load("Report");
		Assert.Equal("1 Hrs 2 Mins 3 Secs", Play.Text("Report UI/total time txt"));
		Assert.Equal("4 Mins 5 Secs", Play.Text("Report UI/today time txt"));
		LineItem[] lines = Play.All<LineItem>();
		// Each pair is a problem and which of its three squares use the dark material: the
		// just-answered problem shows two dark squares, 20+20 shows three and 1+20 shows none.
		foreach (string[] line in new[] { new[] { answered, "True True False" }, new[] { "20+20", "True True True" }, new[] { "1+20", "False False False" } })
		{
			LineItem item = lines.Single(l => l.problemTxt.text == line[0]);
			Assert.Equal(line[1], string.Join(" ", item.squares.Select(s => s.renderer.sharedMaterial == item.dark)));
		}
		Assert.Equal(0, Host.errors);
	}
}
