// Shared by the tests: one collection, no parallelism (the game's state is static); each test starts
// from a fresh engine, an empty PlayerPrefs file and the game's statics as a new start has them.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		EngineHost.Reset();
		EngineHost.UsePrefsFile(Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json"));
		EngineHost.RegisterScene("Menu", MenuScene.Build);
		EngineHost.RegisterScene(GM.LoadingName, LoadingScene.Build);
		BattleScene.Register();
		UnityEngine.Random.seed = 7;
		GM.isStart = false;
		GM.currentSceneName = "Menu";
		typeof(AchievementCtrl).GetField("achGameCenter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, new AchGameCenter());
	}

	// The menu as the start has it, with save slot `slot` chosen by a tap.
	protected static void StartMenu(int slot = 1)
	{
		EngineHost.LoadScene("Menu");
		EngineHost.Frames(2);
		if (slot > 0)
		{
			Prefabs.Tap(MenuScene.slotButtons[slot - 1].gameObject);
			EngineHost.Frames(2);
		}
	}

	protected static void Tap(GameObject go)
	{
		Prefabs.Tap(go);
		EngineHost.Frame();
	}

	protected static void Tap(Component c)
	{
		Tap(c.gameObject);
	}

	public void Dispose()
	{
		Assert.Empty(EngineHost.exceptions);
	}
}
