// The scenes, built in code as a scene file would hold them: objects, their components, the fields
// set in the inspector, and prefabs. Every art object is a blank placeholder.
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Creates a named object; with a null parent it stays at the scene root, otherwise it becomes
	/// a child, which gives Program's paths such as "Title Menu/Play".
	/// </summary>
	static GameObject Make(string name, GameObject parent)
	{
		GameObject gameObject = new GameObject(name);
		if (parent != null) gameObject.transform.parent = parent.transform;
		return gameObject;
	}

	/// <summary>
	/// Returns the added component rather than the object, so callers reach the object through
	/// .gameObject.
	/// </summary>
	static T Make<T>(string name, GameObject parent) where T : Component
	{
		return Make(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// A placeholder for art: a Renderer with no mesh or material assigned here; Program's show
	/// prints a child's material name only when one is set.
	/// </summary>
	static GameObject Art(string name, GameObject parent)
	{
		GameObject gameObject = Make(name, parent);
		gameObject.AddComponent<Renderer>();
		return gameObject;
	}

	static TextMesh Text(string name, GameObject parent)
	{
		// Calls the three-argument form with an empty string, so the label starts blank.
		return Text(name, parent, string.Empty);
	}

	static TextMesh Text(string name, GameObject parent, string text)
	{
		// Program's show lists every active object holding a TextMesh, so each call here adds one
		// numbered line to that listing.
		TextMesh textMesh = Make<TextMesh>(name, parent);
		textMesh.text = text;
		return textMesh;
	}

	static GameObject Prefab(GameObject gameObject)
	{
		// Hands the object to Host.MarkPrefab and returns it unchanged, so a field can be assigned
		// and the object marked in one expression, e.g. rewardsUI.statsItem = Prefab(statsObject).
		Host.MarkPrefab(gameObject);
		return gameObject;
	}

	static GameObject PrefabArt(string name)
	{
		return Prefab(Art(name, null));
	}

	// A figure: blank art labelled with its name, so a transcript tells which one stands there.
	static GameObject Figure(string name)
	{
		GameObject figure = PrefabArt(name);
		// Upper-cases the label, so Figure("Bandit") reads BANDIT in Program's show.
		figure.AddComponent<TextMesh>().text = name.ToUpper();
		return figure;
	}

	static Animation Clips(GameObject gameObject, params string[] names)
	{
		// Each name becomes a clip on one Animation component; Enemy, for one, passes these names
		// to Utility.PlayClip.
		Animation animation = gameObject.AddComponent<Animation>();
		foreach (string name in names)
			animation.AddClip(new AnimationClip { length = 1f }, name);
		return animation;
	}

	static AudioClip Clip(string name)
	{
		// One second long, like the animation clips above.
		return new AudioClip { name = name, length = 1f };
	}

	static TextMesh LevelButton(string name, GameObject parent, string levelName, string label)
	{
		LoadLevelButton button = Make<LoadLevelButton>(name, parent);
		// In every call below, levelName is one of Names, such as "Map".
		button.levelName = levelName;
		// Returns the label, not the button; a caller that needs the button takes the label's
		// parent, as Rewards does for replayBtn.
		return Text(name + " txt", button.gameObject, label);
	}

	static MenuButton Tab(string name, GameObject parent, GameObject target, string message, string parameter)
	{
		MenuButton button = Make<MenuButton>(name, parent);
		button.target = target;
		button.message = message;
		button.parameter = parameter;
		// The label repeats the parameter, so the Addition Tab reads "addition"; the ParentGate
		// answers pass an empty parameter and start blank.
		Text(name + " txt", button.gameObject, parameter);
		return button;
	}

	/// <summary>
	/// Program rejects any scene name not in this array before loading, and Build has a case for
	/// each entry, so a new scene needs both.
	/// </summary>
	public static readonly string[] Names = { "TitleScreen", "Map", "Battle", "Rewards", "Shop", "Report" };

	// Registers the level loader: the persistent managers are built with the first level.
	public static void SetUp(bool debug)
	{
		// Captured by the closure below, so the flag lives across every later level load; only the
		// first load runs BuildManagers, and it runs before that scene is built.
		bool managersBuilt = false;
		Host.SetLevelLoader(delegate(string name)
		{
			if (!managersBuilt)
			{
				managersBuilt = true;
				BuildManagers(debug);
			}
			Build(name);
		});
	}

	static void Build(string scene)
	{
		// A name with no case builds nothing; Program has already checked the name against Names.
		switch (scene)
		{
			case "TitleScreen": TitleScreen(); break;
			case "Map": Map(); break;
			case "Battle": Battle(); break;
			case "Rewards": Rewards(); break;
			case "Shop": Shop(); break;
			case "Report": Report(); break;
		}
	}

	// The persistent managers, built once before the first scene; each keeps its object on level loads.
	static void BuildManagers(bool debug)
	{
		GameManager gameManager = Make<GameManager>("GameManager", null);
		// debug comes from Program's --debug argument.
		gameManager.debug = debug;

		AudioManager audioManager = Make<AudioManager>("AudioManager", null);
		audioManager.battleMusic = Clip("battle music");
		audioManager.rewardsMusic = Clip("rewards music");
		audioManager.successSoundClip = Clip("success sound");
		audioManager.failSoundClip = Clip("fail sound");
		audioManager.rewardSound = Clip("reward sound");

		InventoryManager inventoryManager = Make<InventoryManager>("InventoryManager", null);
		// Gear stamps WEAPON on every item, and Items then overwrites the type with the list's
		// own, so Armor Chain ends as ARMOR. Gear's numbers are attack, defence, XP to unlock and
		// cost: Armor Chain has attack 0, defence 5, unlocks at 40 XP and costs 80.
		inventoryManager.weapons = Items(InventoryItem.InventoryType.WEAPON,
			Gear("Sword Wooden", 1, 0, 0, 0), Gear("Sword Iron", 3, 0, 20, 20), Gear("Sword Steel", 6, 0, 40, 60), Gear("Sword Golden", 10, 0, 100, 200));
		inventoryManager.armor = Items(InventoryItem.InventoryType.ARMOR,
			Gear("Armor Leather", 0, 2, 0, 0), Gear("Armor Chain", 0, 5, 40, 80), Gear("Armor Plate", 0, 10, 100, 200));
		inventoryManager.helmets = Items(InventoryItem.InventoryType.HELMET,
			Gear("Helmet Hair", 0, 0, 0, 0), Gear("Helmet Leather", 0, 2, 20, 30), Gear("Helmet Iron", 0, 5, 100, 120));
		inventoryManager.shields = Items(InventoryItem.InventoryType.SHIELD,
			Gear("Shield Wooden", 0, 2, 20, 20), Gear("Shield Iron", 0, 5, 40, 100));
		// Special gives both items cost 15; its last argument is attack power, 0 for the potion
		// and 10 for Fire Attack.
		inventoryManager.specialItems = new List<InventoryItem>();
		inventoryManager.specialItems.Add(Special("Health Potion", "Health", InventoryItemSpecial.SpecialType.HEALTH, 0));
		inventoryManager.specialItems.Add(Special("Fire Attack", "Fire", InventoryItemSpecial.SpecialType.ATTACK, 10));
		// Object names are lower-case ids such as "coindoubler", while titles hold the display
		// text such as "Coin Doubler".
		inventoryManager.iapItems = new List<InventoryItem> { Item<InventoryItem>("subtraction", "Subtraction", InventoryItem.InventoryType.IAP),
			Item<InventoryItem>("multiplication", "Multiplication", InventoryItem.InventoryType.IAP), Item<InventoryItem>("division", "Division", InventoryItem.InventoryType.IAP),
			Item<InventoryItem>("alloperators", "All Operators", InventoryItem.InventoryType.IAP), Item<InventoryItem>("coindoubler", "Coin Doubler", InventoryItem.InventoryType.IAP) };

		TextManager textManager = Make<TextManager>("TextManager", null);
		textManager.font = new Font();
		QuestManager questManager = Make<QuestManager>("QuestManager", null);
		IAPManager iapManager = Make<IAPManager>("IAPManager", null);

		// Alert's art, texts and buttons are all children, so DontDestroyOnLoad on its root keeps
		// them together.
		Alert alert = Make<Alert>("Alert", null);
		GameObject alertObject = alert.gameObject;
		alert.background = Art("background", alertObject);
		alert.alertSlate = Art("alert slate", alertObject);
		alert.alertTitleTxt = Text("alert title txt", alertObject);
		alert.alertDescriptionTxt = Text("alert description txt", alertObject);
		alert.alertSound = Clip("alert sound");
		// The out argument writes each label straight into the Alert field; OK and No both send
		// HideAlert, while Yes sends FireCompleteMethod.
		alert.okBtn = AlertButton("OK btn", alertObject, "HideAlert", out alert.okBtnTxt);
		alert.yesBtn = AlertButton("Yes btn", alertObject, "FireCompleteMethod", out alert.yesBtnTxt);
		alert.noBtn = AlertButton("No btn", alertObject, "HideAlert", out alert.noBtnTxt);

		// Without this the next LoadLevel would remove these objects, and managersBuilt would keep
		// them from being built again.
		foreach (Component manager in new Component[] { gameManager, audioManager, inventoryManager, textManager, questManager, iapManager, alert })
			Object.DontDestroyOnLoad(manager.gameObject);
	}

	static GameObject AlertButton(string name, GameObject parent, string methodName, out TextMesh text)
	{
		AlertButton button = Make<AlertButton>(name, parent);
		button.methodName = methodName;
		// The label name swaps "btn" for "txt", so "Yes btn" gets "Yes txt".
		text = Text(name.Replace("btn", "txt"), button.gameObject);
		return button.gameObject;
	}

	// An item prefab: its object's name is the item's name; its icon is a blank prefab.
	static T Item<T>(string name, string title, InventoryItem.InventoryType type) where T : InventoryItem
	{
		// Built at the root, so the item's path is its bare name, e.g. "Sword Iron".
		T item = Make<T>(name, null);
		item.title = title;
		item.inventoryType = type;
		item.icon = PrefabArt(name + " icon");
		Prefab(item.gameObject);
		return item;
	}

	static InventoryItem Gear(string name, int attackPower, int defence, int xpUnlock, int cost)
	{
		// WEAPON is only a starting type: Items replaces it for armor, helmets and shields.
		InventoryItem item = Item<InventoryItem>(name, name, InventoryItem.InventoryType.WEAPON);
		item.attackPower = attackPower;
		item.defence = defence;
		item.xpUnlock = xpUnlock;
		item.cost = cost;
		return item;
	}

	static List<InventoryItem> Items(InventoryItem.InventoryType type, params InventoryItem[] items)
	{
		// Sets the type on each item, then copies the array into a new list; no items give an
		// empty list.
		foreach (InventoryItem item in items) item.inventoryType = type;
		return new List<InventoryItem>(items);
	}

	static InventoryItemSpecial Special(string name, string title, InventoryItemSpecial.SpecialType specialType, int attackPower)
	{
		InventoryItemSpecial item = Item<InventoryItemSpecial>(name, title, InventoryItem.InventoryType.SPECIAL);
		item.specialType = specialType;
		item.attackPower = attackPower;
		item.cost = 15;
		// Effect and sound are named after the item, e.g. "Fire Attack effect" and "Fire Attack
		// sound".
		item.specialEffect = PrefabArt(name + " effect");
		item.audioClip = Clip(name + " sound");
		return item;
	}

	static PlayerStatus Status()
	{
		// Not passed to DontDestroyOnLoad, so Rewards, Battle and Shop each build their own.
		return Make<PlayerStatus>("PlayerStatus", null);
	}

	static void Rewards()
	{
		Status();
		RewardsManager rewardsManager = Make<RewardsManager>("RewardsManager", null);
		// Starts empty; only the XP, gold and daily bonus items are set here, and they are built
		// again each time this scene loads.
		rewardsManager.rewardItems = new List<InventoryItem>();
		rewardsManager.XPRewardItem = Item<InventoryItem>("Reward XP", "XP", InventoryItem.InventoryType.REWARDXP);
		rewardsManager.GoldRewardItem = Item<InventoryItem>("Reward Gold", "Gold", InventoryItem.InventoryType.REWARDGOLD);
		rewardsManager.DialyBonusRewardItem = Item<InventoryItem>("Reward Daily Bonus", "Daily Bonus", InventoryItem.InventoryType.REWARDGDAILYBONUS);

		RewardsUI rewardsUI = Make<RewardsUI>("Rewards UI", null);
		GameObject ui = rewardsUI.gameObject;
		// The card is built at the root and marked; its nextBtn field holds a TextMesh, not a
		// button.
		RewardsItemBtn card = Make<RewardsItemBtn>("Reward Card", null);
		Art("card slate", card.gameObject);
		card.titleAtxt = Text("title a txt", card.gameObject);
		card.titleBtxt = Text("title b txt", card.gameObject);
		card.nextBtn = Text("next txt", card.gameObject);
		rewardsUI.rewardItemBtn = Prefab(card.gameObject);

		GameObject options = Make("Option Buttons", ui);
		Clips(options, "Option Buttons Show");
		rewardsUI.rewardOptionButtons = options;
		// Replay, Shoppe and Map start with blank labels, unlike the title menu's buttons.
		rewardsUI.replayBtnTxt = LevelButton("Replay", options, "Battle", string.Empty);
		// LevelButton returned the label, so its parent is the Replay button object.
		rewardsUI.replayBtn = rewardsUI.replayBtnTxt.transform.parent.gameObject;
		rewardsUI.shoppeBtnTxt = LevelButton("Shoppe", options, "Shop", string.Empty);
		rewardsUI.mapBtnTxt = LevelButton("Map", options, "Map", string.Empty);

		rewardsUI.goldStatus = Make("Gold Status", ui);
		// The status objects carry the clip names "Gold Status Change" and "XP Status Change".
		Clips(rewardsUI.goldStatus, "Gold Status Change");
		rewardsUI.goldTxt = Text("gold txt", rewardsUI.goldStatus);
		rewardsUI.XPStatus = Make("XP Status", ui);
		Clips(rewardsUI.XPStatus, "XP Status Change");
		rewardsUI.xpTxt = Text("xp txt", rewardsUI.XPStatus);
		rewardsUI.RewardTitleTxt = Text("reward title txt", ui);

		RewardStats stats = Make<RewardStats>("Stats", null);
		GameObject statsObject = stats.gameObject;
		stats.battleTimeTitleTxt = Text("battle time title txt", statsObject);
		stats.battleTimeValueTxt = Text("battle time value txt", statsObject);
		stats.totalTimeTitleTxt = Text("total time title txt", statsObject);
		stats.totalTimeValueTxt = Text("total time value txt", statsObject);
		stats.correctTitleTxt = Text("correct title txt", statsObject);
		stats.correctValueTxt = Text("correct value txt", statsObject);
		stats.missedTitleTxt = Text("missed title txt", statsObject);
		stats.missedValueTxt = Text("missed value txt", statsObject);
		stats.attacksTitleTxt = Text("attacks title txt", statsObject);
		stats.attacksValueTxt = Text("attacks value txt", statsObject);
		stats.potionsUsedTitleTxt = Text("potions used title txt", statsObject);
		stats.potionsUsedValueTxt = Text("potions used value txt", statsObject);
		stats.dailyBonusTitleTxt = Text("daily bonus title txt", statsObject);
		stats.dailyBonusValueTxt = Text("daily bonus value txt", statsObject);
		// The remaining bonus has a title text but no value text.
		stats.dailyBonusRemaingTitleTxt = Text("daily bonus remaining title txt", statsObject);
		// The whole stats object, with its fifteen texts, is marked and handed over at once.
		rewardsUI.statsItem = Prefab(statsObject);
	}

	static void Report()
	{
		Make<ReportManager>("ReportManager", null);
		ReportUI reportUI = Make<ReportUI>("Report UI", null);
		GameObject ui = reportUI.gameObject;

		LineItem lineItem = Make<LineItem>("Line Item", null);
		// Three squares in order; light is white and dark is gray, and their names are what show
		// prints in brackets when a square's renderer uses one.
		lineItem.squares = new GameObject[] { Art("square 1", lineItem.gameObject), Art("square 2", lineItem.gameObject), Art("square 3", lineItem.gameObject) };
		lineItem.light = new Material { name = "light", color = Color.white };
		lineItem.dark = new Material { name = "dark", color = Color.gray };
		// The problem text sits on the line item itself, not on a child.
		lineItem.problemTxt = lineItem.gameObject.AddComponent<TextMesh>();
		Prefab(lineItem.gameObject);
		Section section = Make<Section>("Section", null);
		section.sectionTitle = Text("section title txt", section.gameObject);
		// Section keeps a reference to the marked line item.
		section.lineItem = lineItem;
		reportUI.sectionObj = Prefab(section.gameObject);

		// Each grid is an object with a Slider, placed under the Report UI.
		reportUI.additionGrid = Grid("Addition Grid", ui);
		reportUI.subtractionGrid = Grid("Subtraction Grid", ui);
		reportUI.multiplicationGrid = Grid("Multiplication Grid", ui);
		reportUI.divisionGrid = Grid("Division Grid", ui);
		GameObject tabs = Make("Tabs", ui);
		// All four tabs send SwitchToItemType to the Report UI object with their operation name;
		// only the addition tab is kept in a field.
		reportUI.additionMenuBtn = Tab("Addition Tab", tabs, ui, "SwitchToItemType", "addition");
		Tab("Subtraction Tab", tabs, ui, "SwitchToItemType", "subtraction");
		Tab("Multiplication Tab", tabs, ui, "SwitchToItemType", "multiplication");
		Tab("Division Tab", tabs, ui, "SwitchToItemType", "division");

		reportUI.pageTitleTxt = Text("page title txt", ui);
		reportUI.categoryTitleTxt = Text("category title txt", ui);
		reportUI.timePlayedTitleTxt = Text("time played title txt", ui);
		reportUI.totalTimeTitleTxt = Text("total time title txt", ui);
		reportUI.totalTimeTxt = Text("total time txt", ui);
		reportUI.timeTodayTitleTxt = Text("time today title txt", ui);
		reportUI.todayTimeTxt = Text("today time txt", ui);
		reportUI.playTxt = Text("play txt", ui);
		// The one label in this scene with preset text, apart from the tabs.
		reportUI.todayMinsTxt = Text("today mins txt", ui, "30 MINS");
		reportUI.aDayTxt = Text("a day txt", ui);
		reportUI.dailyBonusTxt = Text("daily bonus txt", ui);
		reportUI.legendTxt = Text("legend txt", ui);
		reportUI.menuBtnTxt = LevelButton("Menu", ui, "TitleScreen", string.Empty);
	}

	static GameObject Grid(string name, GameObject parent)
	{
		GameObject grid = Make(name, parent);
		grid.AddComponent<Slider>();
		return grid;
	}

	static void TitleScreen()
	{
		Make<TitleScreenManager>("TitleScreenManager", null);
		GameObject menu = Make("Title Menu", null);
		Art("title img", menu);
		// Play leads to Map, Shop to Shop and Report to Report; each label is upper case.
		LevelButton("Play", menu, "Map", "PLAY");
		LevelButton("Shop", menu, "Shop", "SHOP");
		LevelButton("Report", menu, "Report", "REPORT");
		// Restore Purchases is a BtnRestorePurchases, not a LoadLevelButton; Shop builds the same
		// button again.
		Text("Restore Purchases txt", Make<BtnRestorePurchases>("Restore Purchases", menu).gameObject, "RESTORE PURCHASES");
	}

	static void Map()
	{
		MapsUIManager mapsUIManager = Make<MapsUIManager>("MapsUIManager", null);
		QuestIcon icon = Make<QuestIcon>("Quest Icon", null);
		// The icon gets a Collider and a "QuestIcon" clip, plus six enemy figures and a Complete
		// figure.
		icon.gameObject.AddComponent<Collider>();
		Clips(icon.gameObject, "QuestIcon");
		icon.baseImg = Art("base img", icon.gameObject);
		icon.banditFigurine = Figure("Bandit");
		icon.dragonFigurine = Figure("Dragon");
		icon.goblinFigurine = Figure("Goblin");
		icon.trollFigurine = Figure("Troll");
		icon.wolfFigurine = Figure("Wolf");
		icon.spiderFigurine = Figure("Spider");
		icon.completeFigurine = Figure("Complete");
		mapsUIManager.questIcon = Prefab(icon.gameObject);

		GameObject map = Art("Map", null);
		// Five slots, laid left to right at x = -4 + 2i with y alternating 0 and 1.5: slot 1 at
		// (-4, 0), slot 2 at (-2, 1.5), slot 5 at (4, 0).
		mapsUIManager.iconSlots = new Transform[5];
		for (int i = 0; i < mapsUIManager.iconSlots.Length; i++)
		{
			mapsUIManager.iconSlots[i] = Make("Icon Slot " + (i + 1), map).transform;
			mapsUIManager.iconSlots[i].position = new Vector3(-4 + 2 * i, (i % 2) * 1.5f, 0);
		}

		mapsUIManager.questDialog = Make("Quest Dialog", null);
		Art("dialog slate", mapsUIManager.questDialog);
		mapsUIManager.questDialogTxt = Text("quest dialog txt", mapsUIManager.questDialog);
		// The Close button's label reads OK.
		Text("Close txt", Make<QuestCloseDialogButton>("Close", mapsUIManager.questDialog).gameObject, "OK");
	}

	static void Battle()
	{
		Status();
		// Only this scene builds a camera, and it carries the clip "camera arena start".
		GameObject mainCamera = Make("Main Camera", null);
		mainCamera.AddComponent<Camera>();
		Clips(mainCamera, "camera arena start");
		Make<BattleManager>("BattleManager", null);

		PlayerController player = Make<PlayerController>("Player", null);
		// Player and Enemy carry the same four clip names that Enemy's coroutines play.
		Clips(player.gameObject, "attack", "hurt", "die", "win");
		Enemy enemy = Make<Enemy>("Enemy", null);
		// The enemy stands at x = 3, while Player stays at the origin.
		enemy.transform.position = new Vector3(3, 0, 0);
		Clips(enemy.gameObject, "attack", "hurt", "die", "win");
		enemy.BANDIT = Figure("Bandit");
		enemy.DRAGON = Figure("Dragon");
		enemy.GOBLIN = Figure("Goblin");
		enemy.TROLL = Figure("Troll");
		enemy.WOLF = Figure("Wolf");
		enemy.SPIDER = Figure("Spider");
		Arena arena = Make<Arena>("Arena", null);
		// Seven arena figures, each labelled like the enemies.
		arena.VILLAGE = Figure("Village");
		arena.CASTLE = Figure("Castle");
		arena.RIVER = Figure("River");
		arena.WOODS = Figure("Woods");
		arena.MOUNTAINS = Figure("Mountains");
		arena.POND = Figure("Pond");
		arena.HEATH = Figure("Heath");

		BattleUIManager battleUIManager = Make<BattleUIManager>("BattleUIManager", null);
		HPIndicatorController hitPointIndicator = Make<HPIndicatorController>("HP Indicator", null);
		Text("hp txt", hitPointIndicator.gameObject);
		// Both indicators use a child named "hp txt"; the bonus one is preset to TIME BONUS.
		battleUIManager.hitPointIndicator = Prefab(hitPointIndicator.gameObject);
		HPIndicatorController bonusIndicator = Make<HPIndicatorController>("Time Bonus", null);
		Text("hp txt", bonusIndicator.gameObject, "TIME BONUS");
		battleUIManager.bonusIndicator = Prefab(bonusIndicator.gameObject);
		BattleSpecialAttackButton specialButton = Make<BattleSpecialAttackButton>("Special Button", null);
		Text("item num txt", specialButton.gameObject);
		Text("item title txt", specialButton.gameObject);
		// Three slates for the button's states; the item num and item title texts are not kept in
		// fields.
		specialButton.slateDefault = Art("slate default", specialButton.gameObject);
		specialButton.slateActive = Art("slate active", specialButton.gameObject);
		specialButton.slateDeactive = Art("slate deactive", specialButton.gameObject);
		battleUIManager.battleSpecialAttackButton = Prefab(specialButton.gameObject);
		// End targets Map and hangs under BattleUIManager.
		battleUIManager.endBtnTxt = LevelButton("End", battleUIManager.gameObject, "Map", string.Empty);

		ProblemManager problemManager = Make<ProblemManager>("Problem UI", null);
		GameObject problemUI = problemManager.gameObject;
		// One object holds ProblemManager, Problem and both clips; the answer options and the
		// timer bar are its children.
		Clips(problemUI, "Problem Show", "Problem Hide");
		problemUI.AddComponent<Problem>();
		problemManager.problemTxt = Text("problem txt", problemUI);
		problemManager.answerOptions = new AnswerOption[4];
		// Four options named Answer Option 1 to 4, each with one text and four slates, stored in
		// the same order.
		for (int i = 0; i < 4; i++)
		{
			AnswerOption option = Make<AnswerOption>("Answer Option " + (i + 1), problemUI);
			Text("answer option txt", option.gameObject);
			option.defaultSlate = Art("default slate", option.gameObject);
			option.correctSlate = Art("correct slate", option.gameObject);
			option.wrongSlate = Art("wrong slate", option.gameObject);
			option.selectedSlate = Art("selected slate", option.gameObject);
			problemManager.answerOptions[i] = option;
		}
		TimerBar timerBar = Make<TimerBar>("Timer Bar", problemUI);
		timerBar.bar = Art("bar", timerBar.gameObject);

		HealthDisplay("player health");
		HealthDisplay("enemy health");
		// An empty object placed at (-6, -4, 0).
		Make("Specials Menu", null).transform.position = new Vector3(-6, -4, 0);
	}

	static void HealthDisplay(string name)
	{
		// Both displays use the same child names, so their paths differ only at the root, e.g.
		// "player health/health meter" and "enemy health/health meter".
		GameObject display = Make(name, null);
		Text("health txt", display);
		GameObject meter = Make("health meter", display);
		meter.AddComponent<MeshFilter>();
		meter.AddComponent<Renderer>();
		meter.AddComponent<PieChartMesh>();
		meter.AddComponent<HealthBar>();
	}

	static void Shop()
	{
		Status();
		Make<ShopManager>("ShopManager", null);
		// A Player is built here too, at (-6, 0, 0), but without the animation clips it gets in
		// Battle.
		Make<PlayerController>("Player", null).transform.position = new Vector3(-6, 0, 0);
		ShopUI shopUI = Make<ShopUI>("ShopUI", null);
		GameObject ui = shopUI.gameObject;

		ShopItemButton tile = Make<ShopItemButton>("Shop Item", null);
		GameObject tileObject = tile.gameObject;
		Art("tile slate", tileObject);
		Text("Title txt", tileObject);
		Text("Count txt", tileObject);
		Text("Cost txt", tileObject);
		// The attack and defence labels sit one level deeper, under their own art objects.
		Text("Attack txt", Art("Item Attack", tileObject));
		Text("Defence txt", Art("Item Defence", tileObject));
		tile.coinDoublerTxt = Text("Coin Doubler txt", tileObject);
		// Eight state buttons, all built inactive; Program's show skips inactive objects, so none
		// is listed until a script activates it.
		tile.btnBuy = StateButton("Btn Buy", tileObject, "txt", string.Empty);
		tile.btnLocked = StateButton("Btn Locked", tileObject, "XP txt", string.Empty);
		tile.btnEquip = StateButton("Btn Equip", tileObject, "txt", string.Empty);
		tile.btnActive = StateButton("Btn Active", tileObject, "txt", "EQUIPPED");
		tile.btnSpecialBuyActive = StateButton("Btn Special Buy Active", tileObject, "txt", string.Empty);
		tile.btnSpecialBuy = StateButton("Btn Special Buy", tileObject, "txt", string.Empty);
		tile.btnIAP = StateButton("Btn IAP", tileObject, "txt", string.Empty);
		tile.btnIAPOwned = StateButton("Btn IAP Owned", tileObject, "txt", "OWNED");
		// Four of the eight labels are gathered as buy labels: Buy, Special Buy, Special Buy
		// Active and IAP.
		tile.buyBtnTxts = new TextMesh[] { Label(tile.btnBuy), Label(tile.btnSpecialBuy), Label(tile.btnSpecialBuyActive), Label(tile.btnIAP) };
		tile.equipBtnTxt = Label(tile.btnEquip);
		shopUI.shopItemButton = Prefab(tileObject);

		GameObject tabs = Make("Shop Tabs", null);
		// Each parameter is spelled like one of InventoryManager's list fields, e.g.
		// "specialItems"; the order matters, since GetGoldButton takes index 5.
		shopUI.tabs = new MenuButton[] {
			Tab("Weapons Tab", tabs, ui, "SwitchToItemType", "weapons"),
			Tab("Armor Tab", tabs, ui, "SwitchToItemType", "armor"),
			Tab("Helmets Tab", tabs, ui, "SwitchToItemType", "helmets"),
			Tab("Shields Tab", tabs, ui, "SwitchToItemType", "shields"),
			Tab("Specials Tab", tabs, ui, "SwitchToItemType", "specialItems"),
			Tab("Gold Tab", tabs, ui, "SwitchToItemType", "iapItems") };
		GameObject stats = Make("Player Stats", null);
		shopUI.goldTxt = Text("gold txt", stats);
		shopUI.xpTxt = Text("xp txt", stats);
		shopUI.attackTxt = Text("attack txt", stats);
		shopUI.defenceTxt = Text("defence txt", stats);
		shopUI.healthTxt = Text("health txt", stats);

		ParentGate parentGate = Make<ParentGate>("ParentGate", null);
		parentGate.gate = Make("gate", parentGate.gameObject);
		Art("gate slate", parentGate.gate);
		parentGate.questionTxt = Text("question txt", parentGate.gate);
		parentGate.answerButtons = new MenuButton[3];
		parentGate.answerTxts = new TextMesh[3];
		for (int i = 0; i < 3; i++)
		{
			// Each answer is a MenuButton sending CheckAnswer to the ParentGate object with a
			// blank parameter.
			parentGate.answerButtons[i] = Tab("Answer " + (i + 1), parentGate.gate, parentGate.gameObject, "CheckAnswer", string.Empty);
			// Finds the label Tab made, by name: "Answer 1 txt" for the first; if Tab's naming
			// changes, Find returns null and the GetComponent call throws.
			parentGate.answerTxts[i] = parentGate.answerButtons[i].transform.Find("Answer " + (i + 1) + " txt").GetComponent<TextMesh>();
		}

		GameObject buttons = Make("Shop Buttons", null);
		GetGoldButton getGoldButton = Make<GetGoldButton>("Get Gold", buttons);
		// Index 5 is the Gold Tab.
		getGoldButton.goldButton = shopUI.tabs[5];
		Text("Get Gold txt", getGoldButton.gameObject, "GET GOLD");
		Text("Add XP txt", Make<BtnAddXP>("Add XP", buttons).gameObject, "ADD XP");
		Text("Restore Purchases txt", Make<BtnRestorePurchases>("Restore Purchases", buttons).gameObject, "RESTORE PURCHASES");
		LevelButton("Map", buttons, "Map", "MAP");
	}

	static GameObject StateButton(string name, GameObject tile, string textName, string label)
	{
		// Built as art with its text as a child, so SetActive(false) on the button hides the whole
		// subtree.
		GameObject button = Art(name, tile);
		Text(textName, button, label);
		button.SetActive(false);
		return button;
	}

	static TextMesh Label(GameObject button)
	{
		// Looks only for a direct child named "txt", which every state button has except Btn
		// Locked, whose label is "XP txt"; when that child is missing, the GetComponent call
		// throws.
		return button.transform.Find("txt").GetComponent<TextMesh>();
	}
}
