// J27: the battle test scene (BattleCtrl): prologue pages, the picture's fade, the data/battleTest waves.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static BattleScene;

public class BattleTestSceneTests : GameTest
{
	// The scene built after save slot 1 is chosen; Start runs in the first frame.
	static void Load()
	{
		StartMenu(1);
		GM.currentLevelName = "InitLevel_1_1";
		GM.difficulty = Difficulty.Easy;
		EngineHost.LoadScene("BattleTest");
	}

	// Runs frames until Victory; the keys spawned in order, each with the count on the field after it.
	static List<string> Spawns()
	{
		List<string> spawned = new List<string>();
		HashSet<Enemy> seen = new HashSet<Enemy>();
		for (int i = 0; i < 3000 && battleCtrl.state != BattleCtrl.State.Victory; i++)
		{
			EngineHost.Frame();
			foreach (Enemy e in enemyCtrl.enemys.Where(e => seen.Add(e)))
				spawned.Add(e.strKey + "/" + enemyCtrl.enemys.Count);
		}
		return spawned;
	}

	[Fact]
	public void ProloguePagesFadeThenWavesToVictory()
	{
		Load();
		EngineHost.Frames(5);
		GameObject page = battleCtrl.GetComponentInChildren<UIButtonMessage>().gameObject;
		UILabel label = page.GetComponentInChildren<UILabel>();
		UIFilledSprite pic = page.GetComponentInChildren<UIFilledSprite>();
		Assert.Equal("prolo", label.text);
		Tap(page);
		Assert.Equal("prologue01", label.text);
		EngineHost.Frames(30);
		Assert.Equal("prologue01", label.text);
		Tap(page);
		EngineHost.Frames(3);
		Assert.Equal("prol", label.text);
		EngineHost.Frames(30);
		Assert.Equal("prologue02", label.text);
		Assert.Equal(1f, pic.fillAmount);

		Tap(page);
		Assert.True(label == null);
		EngineHost.Frames(100);
		Assert.Equal(BattleCtrl.State.ProloguePic, battleCtrl.state);
		Assert.InRange(pic.fillAmount, 0.45f, 0.55f);
		Assert.Empty(enemyCtrl.enemys);
		Assert.True(EngineHost.RunUntil(() => page == null, 110));
		Assert.Equal(BattleCtrl.State.Battle, battleCtrl.state);

		// one a frame, four at first; the next wave (twice the cap) only once the field is clear
		string[] keys = ReadFileTool.AddressToClasses<StatEnemy>("data/battleTest").Select(s => s.strKey).ToArray();
		int[] counts = { 1, 2, 3, 4, 1, 2, 3, 4, 1, 2, 3, 4 };
		Assert.Equal(keys.Select((k, i) => k + "/" + counts[i]), Spawns());
		Assert.Equal(BattleCtrl.State.Victory, battleCtrl.state);
	}

	[Fact]
	public void WithoutPrologueStraightToBattle()
	{
		Load();
		battleCtrl.prologuePre = null;
		EngineHost.Frame();
		Assert.Equal(BattleCtrl.State.Battle, battleCtrl.state);
		Assert.Null(battleCtrl.GetComponentInChildren<UIButtonMessage>());
		Assert.Equal("NormalZombie", enemyCtrl.enemys.Single().strKey);
	}
}
