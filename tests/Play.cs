using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts each test clean and drives the player's scenes: the level loader the player registers, frames of 1/30 s, and taps as the player sends them.
static class Play
{
	const float FrameTime = 1f / 30f;

	public static void Reset(bool debug = false)
	{
		Host.Reset();
		Host.errors = 0;
		PlayerPrefs.DeleteAll();
		Unibiller.clearTransactions();
		IAPManager.isReady = false;
		GameManager.correct = GameManager.missed = GameManager.attacks = GameManager.potionsUsed = 0;
		GameManager.consecutivePerfectWins = GameManager.questDescriptionIndex = 0;
		GameManager.wonLastBattle = GameManager.hasReadQuestText = GameManager.DidRestorePurchases = false;
		GameManager.useParentGate = true;
		GameManager.timePlayedTotal = GameManager.timePlayedToday = GameManager.lastBattleTime = TimeSpan.Zero;
		Scenes.SetUp(debug);
	}

	public static void Start(string scene, bool debug = false)
	{
		Reset(debug);
		Load(scene);
	}

	public static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Frame();
	}

	public static void Frame()
	{
		while (Host.Step(FrameTime)) {}
	}

	public static void Wait(float seconds)
	{
		for (float t = 0; t < seconds; t += FrameTime) Frame();
	}

	// Frames until the condition holds (at most a minute of game time); the seconds it took.
	public static float Until(Func<bool> condition)
	{
		float t = 0;
		for (; !condition(); t += FrameTime)
		{
			Assert.True(t < 60, "timed out");
			Frame();
		}
		return t;
	}

	public static void Tap(string path)
	{
		Tap(GameObject.Find(path));
	}

	public static void Tap(GameObject target)
	{
		target.SendMessage("OnPress");
		target.SendMessage("OnRelease");
		Frame();
	}

	public static string Text(string path)
	{
		return GameObject.Find(path).GetComponent<TextMesh>().text;
	}

	// An alert's text as the alert shows it.
	public static string Wrapped(string key)
	{
		return TextManager.WrapText(TextManager.GetText(key), 30);
	}

	public static T[] All<T>() where T : Component
	{
		return Array.ConvertAll(UnityEngine.Object.FindObjectsOfType(typeof(T)), delegate(UnityEngine.Object o) { return (T)o; });
	}
}
