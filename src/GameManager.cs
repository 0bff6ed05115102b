/*
 * Holds cross-scene counters and tuning values as statics and keeps the play-time totals in step
 * with GameData. Init runs SetupTime, which starts a new day when the stored date differs from
 * today. AddTime adds each battle's time to both totals. Quitting writes every inventory count
 * through GameData.SaveAll.
 */
using UnityEngine;
using System;

/// <summary>
/// Inspector settings and the statics shared between scenes. Play times and the daily bonus flag
/// are kept in GameData; a new calendar day starts today's time and the bonus again.
/// </summary>
public class GameManager : MonoSingletonPersistent<GameManager>
{
	public enum AppStore { None, Apple, Google }

	public bool debug = false;
	public bool paid = false;
	public AppStore appStore = AppStore.Apple;
	public SystemLanguage language = SystemLanguage.English;

	public static int correct;
	public static int missed;
	public static int attacks;
	public static int potionsUsed;
	public static int consecutivePerfectWins;
	public static int questDescriptionIndex;

	public static bool wonLastBattle;
	public static bool hasReadQuestText;
	public static bool DidRestorePurchases;
	public static bool useParentGate = true;

	public static int playerBaseAttackAmount = 10;
	public static int playerBaseHealthPoints = 100;
	public static int XPWinAmount = 20;
	public static int XPLoseAmount = 5;
	public static int GoldWinAmount = 10;
	public static int GoldLoseAmount = 5;
	public static int DaliyBonusGoldAmount = 50;

	public static TimeSpan dailyBonusAmount = new TimeSpan(0, 30, 0);
	public static TimeSpan timePlayedTotal;
	public static TimeSpan timePlayedToday;
	public static TimeSpan lastBattleTime;

	public static bool recievedDailyBonus
	{
		get { return GameData.RECEIVED_DAILY_BONUS; }
		set
		{
			GameData.RECEIVED_DAILY_BONUS = value;
			GameData.Save();
		}
	}

	public override void Init()
	{
		SetupTime();
	}

	// Counts and XP live in memory until saved; the quit saves them.
	void OnApplicationQuit()
	{
		GameData.SaveAll();
	}

	public static void LoadLevel(string levelName)
	{
		Application.LoadLevel(levelName);
	}

	public static void AddTime(TimeSpan time)
	{
		// For example, totals of 1:00:00 and 0:10:00 plus 0:02:30 become 1:02:30 and 0:12:30; the
		// statics then mirror the stored values.
		lastBattleTime = time;
		GameData.TIME_PLAYED_TOTAL = GameData.TIME_PLAYED_TOTAL.Add(time);
		GameData.TIME_PLAYED_TODAY = GameData.TIME_PLAYED_TODAY.Add(time);
		timePlayedTotal = GameData.TIME_PLAYED_TOTAL;
		timePlayedToday = GameData.TIME_PLAYED_TODAY;
		GameData.Save();
	}

	public static void SetupTime()
	{
		// Uses the local clock. Any difference in the date string counts as a new day, including
		// the empty default on the first run.
		string today = DateTime.Now.ToString("yyyy-MM-dd");
		if (GameData.LAST_PLAYED_DATE != today)
		{
			GameData.LAST_PLAYED_DATE = today;
			GameData.TIME_PLAYED_TODAY = TimeSpan.Zero;
			// This property's setter saves, which also writes out the date and zeroed time set
			// just above.
			recievedDailyBonus = false;
		}
		timePlayedTotal = GameData.TIME_PLAYED_TOTAL;
		timePlayedToday = GameData.TIME_PLAYED_TODAY;
	}
}
