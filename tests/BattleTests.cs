// J19 (choosing towers), J20 (playing a level to its end) and the rules the level flow rests on.
using System.Linq;
using UnityEngine;
using Xunit;
using static BattleScene;

public class BattleTests : GameTest
{
	// Slot 1 chosen in the menu (then `setup`), the level and difficulty set as the level map sets
	// them, and on through Loading into the chapter's scene.
	internal static void Enter(string level, Difficulty d, System.Action setup = null)
	{
		StartMenu(1);
		GM.currentLevelName = "InitLevel_" + level.Replace('-', '_');
		GM.difficulty = d;
		if (setup != null)
			setup();
		string scene = "GameScene0" + level[0];
		GM.GoToScene(scene);
		Assert.True(EngineHost.RunUntil(() => Application.loadedLevelName == scene, 10));
	}

	internal static bool Shown(string name) { return GameObject.Find(name) != null; }

	[Fact]
	public void J19_ChooseTowers()
	{
		string[] keys = { "T0001", "T0002", "T0003", "T0004", "T0005", "T0006", "T0007" };
		Enter("1-1", Difficulty.Easy, () => { foreach (string k in keys) GM.UnlockTower(k); });
		EngineHost.Frames(30);
		Assert.True(Shown("PanelSelectTower"));
		GUIBtnSelectTowerIcon[] offered = selectTowerCtrl.selectTable.GetComponentsInChildren<GUIBtnSelectTowerIcon>();
		Assert.Equal(keys, offered.Select(i => i.strKey));
		// the flow holds on the choice: no tutorial, no enemies, no icons
		Assert.True(flow.isActionPaused);
		Assert.False(Shown("PanelTutorial"));
		Assert.Empty(enemyCtrl.enemys);
		Assert.Empty(guiCtrl.tblTowerIcon.GetComponentsInChildren<TowerIcon>());

		foreach (GUIBtnSelectTowerIcon i in offered.Take(6))
			Tap(i);
		Assert.Equal(keys.Take(5), Picked());
		Assert.StartsWith(GM.FindTowerStat("T0006").Name, selectTowerCtrl.statInfo.text);
		Tap(selectTowerCtrl.selectedTable.GetComponentsInChildren<GUIBtnRomoveTowerIcon>()[1]);
		Tap(offered[6]);
		Tap(offered[6]);
		string[] picked = { "T0001", "T0003", "T0004", "T0005", "T0007" };
		Assert.Equal(picked, Picked());

		Tap(GameObject.Find("BtnStartBySelectedTower"));
		EngineHost.Frames(3);
		Assert.False(Shown("PanelSelectTower"));
		Assert.Equal(picked, guiCtrl.tblTowerIcon.GetComponentsInChildren<TowerIcon>().Select(i => i.towerID));
		Assert.True(Shown("PanelTutorial"));
	}

	static string[] Picked()
	{
		return selectTowerCtrl.selectedTable.GetComponentsInChildren<GUIBtnRomoveTowerIcon>().Select(i => i.strKey).ToArray();
	}

	[Fact]
	public void J20_PlayLevel()
	{
		Enter("1-1", Difficulty.Easy);
		EngineHost.Frame();
		Assert.Equal(GameObject.Find("_Level_1_1").transform.Find("StartPos").position, hero.transform.position);
		EngineHost.Frames(10);
		Vector3 start = hero.transform.position, view = mainCamera.transform.position - start;
		Assert.True(Program.PlayBattle(() => gameCtrl.isWin && !scoreCtrl.enabled)); // won and counted
		// the camera kept its place behind the hero, who walked up to the enemies
		Assert.True(Vector3.Distance(start, hero.transform.position) > 3);
		Assert.True(Vector3.Distance(view, mainCamera.transform.position - hero.transform.position) < 0.01f);
		Assert.True(Shown("PanelWin"));
		Assert.Equal(15, guiCtrl.kills);
		Assert.Equal("15", scoreCtrl.labKills.text);
		Assert.True(guiCtrl.hsbStage.sliderValue > 0.9f);
		int copper = guiCtrl.copperCount, exp = guiCtrl.EXPCount, score = int.Parse(scoreCtrl.labTotalScore.text);
		Assert.True(copper > 0 && exp > 0 && score > 0);
		Assert.Equal(100 + copper, GM.copperCount);
		Assert.Equal(exp, GM.pointCount);
		Assert.Equal(score, GM.LoadLevelScore());
		Assert.Contains("T0008", GM.unlockTowerStrKey);

		Tap(GameObject.Find("BtnWinToMenu"));
		Assert.True(EngineHost.RunUntil(() => Application.loadedLevelName == "Menu", 10));
		EngineHost.Frames(2);
		Assert.True(MenuScene.Level(1, 2).collider.enabled);
		Assert.Equal(100 + copper, GM.copperCount);
	}

	// The worn weapon's prefab has no trail: the hero reaches as far as his stat table says and fights.
	[Fact]
	public void HeroFightsWithoutWeaponTrail()
	{
		Enter("1-1", Difficulty.Easy);
		GameObject w = EngineHost.Prefab(GM.getStrKeyWeapon);
		w.AddComponent<CharWeapon>();
		CharCtrl.self.weaponsPre = CharCtrl.self.weaponsPre.Append(w).ToArray();
		Assert.True(Program.PlayBattle(() => guiCtrl.kills >= 3));
	}

	// The HUD root is there but not its controller: the hero goes without a HUD and starts (his MP
	// recovers on its clock).
	[Fact]
	public void HeroStartsWithoutHudCtrl()
	{
		Enter("1-1", Difficulty.Easy);
		HUDCtrl.self = null;
		EngineHost.Frame();
		hero.stat.MP = 0;
		EngineHost.Frames(200);
		Assert.True(hero.stat.MP > 0);
		Assert.Null(hero.charHUD);
	}

	// Normal and Hard strengthen the level's enemy stats (a tenth / a fifth more HP, more EXP), may
	// add copies that count toward the stage, and raise the cap.
	[Fact]
	public void DifficultyScalesEnemies()
	{
		int[] hp = { 76, 83, 91 }, exp = { 12, 17, 22 }, cap = { 5, 10, 15 };
		for (int d = 0; d < 3; d++)
		{
			Enter("1-3", (Difficulty)d);
			Assert.True(EngineHost.RunUntil(() => enemyCtrl.enemys.Count >= 5, 30));
			Assert.Equal(cap[d], flow.maxEnemyCount);
			var spawned = enemyCtrl.enemys.ToArray();
			int copies = spawned.Length - 5;
			Assert.Equal(20 + copies, guiCtrl.enemyAmount);
			Assert.All(spawned, e => Assert.Equal((hp[d], exp[d]), (e.stat.maxHP, e.stat.EXP)));
			if (d < 2)
				Assert.Equal(d == 1, copies > 0);
		}
	}

	// At the cap of live enemies the script stops; a kill lets it go on.
	[Fact]
	public void EnemyCapHoldsTheScript()
	{
		Enter("1-3", Difficulty.Easy);
		EngineHost.Frames(60);
		Assert.Equal(5, enemyCtrl.enemys.Count);
		Assert.All(enemyCtrl.enemys, e => Assert.Equal("CateranThin", e.strKey));
		Assert.True(Program.PlayBattle(() => guiCtrl.kills >= 1));
		EngineHost.Frames(2);
		Assert.Equal(5, enemyCtrl.enemys.Count(e => e.strKey == "Cateran"));
	}

	// A click wait holds until the tap, kill-all until the last kill, then 3 s, the unlock tip's
	// click, and an NPC walk holds until the NPC has arrived.
	[Fact]
	public void FlowWaits()
	{
		Enter("1-1", Difficulty.Easy);
		Assert.True(EngineHost.RunUntil(() => Shown("PanelTutorial"), 30));
		EngineHost.Frames(60);
		Assert.False(gameCtrl.isBattle);
		Assert.Empty(enemyCtrl.enemys);
		Tap(GameObject.Find("BtnTutorialContinue"));
		EngineHost.Frames(3);
		Assert.True(gameCtrl.isBattle);
		Assert.NotEmpty(enemyCtrl.enemys);

		float lastKill = 0;
		Assert.True(Program.PlayBattle(() =>
		{
			if (guiCtrl.kills < 15)
				lastKill = Time.time;
			return Shown("PanelUnlockTower");
		}));
		Assert.False(gameCtrl.isWin);
		Assert.InRange(Time.time - lastKill, 3f, 3.2f);

		NPC npc = action.AddNPC("Farmer", action.level.NPCMovePos[0].position);
		action.MoveNPC("Farmer", action.level.NPCMovePos[1].position, true);
		EngineHost.Frames(10);
		Assert.True(flow.isActionPaused);
		Assert.False(gameCtrl.isWin);
		Assert.True(EngineHost.RunUntil(() => gameCtrl.isWin, 120));
		Assert.False(npc.IsMove());
	}

	// A boss level: the boss comes with the boss table's stats; a lower score leaves the best kept.
	[Fact]
	public void BossLevelKeepsBestScore()
	{
		Enter("1-5", Difficulty.Easy, () => GM.SaveLevelScore(99999));
		Boss boss = null;
		Assert.True(Program.PlayBattle(() =>
		{
			boss = boss ?? enemyCtrl.enemys.OfType<Boss>().FirstOrDefault();
			return gameCtrl.isWin && !scoreCtrl.enabled;
		}));
		Assert.Equal(800, boss.stat.maxHP);
		Assert.Equal(41, guiCtrl.kills);
		Assert.True(int.Parse(scoreCtrl.labTotalScore.text) < 99999);
		Assert.Equal(99999, GM.LoadLevelScore());
		Assert.Equal(100 + guiCtrl.copperCount, GM.copperCount);
		Assert.Contains("T0004", GM.unlockTowerStrKey);
	}
}
