// J22 (defeat and revive), J23 (potions), J24 (pause, resume, quit halfway) from their taps.
using UnityEngine;
using Xunit;
using static BattleScene;
using static BattleTests;

/// <summary>
/// Drives battle scenes entered through BattleTests.Enter by tapping named buttons, with
/// Program.PlayBattle running the fight until its predicate holds and Shown checking which panels
/// exist. Each case then reads Time.timeScale or Time.time, the hero's stats and the GM balances to
/// check what a revive, a potion or a halfway quit cost and left behind. The expected numbers build
/// on the starting 100 copper and 50 gold.
/// </summary>
public class BattleGuiTests : GameTest
{
	// 6-5 overwhelms a new hero: death panel with the level's price (140 / 2 gold); short of it the
	// cash-out popup; paid, the hero is back whole and shielded; the second death goes to the menu.
	[Fact]
	public void J22_DefeatAndRevive()
	{
		Enter("6-5", Difficulty.Normal);
		// slow stays 1 until the first frame the hero is dead, then keeps that frame's timeScale,
		// the slowed death checked below.
		float slow = 1;
		Assert.True(Program.PlayBattle(() =>
		{
			if (hero.state == CharState.Death && slow == 1)
				slow = Time.timeScale;
			return Shown("PanelLose");
		}));
		Assert.InRange(slow, 0.2f, 0.3f);
		// A few frames on, the lose panel has stopped time altogether.
		EngineHost.Frames(5);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("70", guiCtrl.txtRevive.text);
		// 50 gold held is below the price of 70, so the first revive tap can only fail.
		Assert.Equal("50", guiCtrl.labOwnGlod.text);

		Tap(GameObject.Find("BtnRevive"));
		Assert.True(Shown("PopupCashOut"));
		Assert.True(Shown("PanelLose"));
		Assert.Equal(50, GM.goldCount);

		// 150 gold less the 70 price leaves the 80 checked below.
		GM.AddGold(100);
		Tap(GameObject.Find("BtnRevive"));
		Assert.False(Shown("PanelLose"));
		Assert.Equal(80, GM.goldCount);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(hero.stat.maxHP, hero.stat.HP);
		Assert.Equal(hero.stat.maxMP, hero.stat.MP);
		// DEF is read right after the revive; 30 frames later it stands 1000 higher, the shield.
		int def = hero.stat.DEF;
		EngineHost.Frames(30);
		Assert.Equal(def + 1000, hero.stat.DEF);
		Assert.NotEqual(CharState.Death, hero.state);

		Assert.True(Program.PlayBattle(() => Shown("PanelLose")));
		Tap(GameObject.Find("BtnToMenu"));
		Assert.True(EngineHost.RunUntil(() => Application.loadedLevelName == "Menu", 120));
		// A lost level saves no score; copper is the starting 100 untouched and gold keeps the 80
		// left after reviving.
		Assert.Equal(0, GM.LoadLevelScore());
		Assert.Equal(100, GM.copperCount);
		Assert.Equal(80, GM.goldCount);
	}

	// Level 1-1 (24 loot gold): HP potions 2 and 4 gold, MP potions 3 and 4.
	[Fact]
	public void J23_Potions()
	{
		Enter("1-1", Difficulty.Easy);
		EngineHost.Frames(2);
		Assert.Equal(new[] { "2", "4", "3", "4" }, new[] { recoverCtrl.labSmallHP.text, recoverCtrl.labBigHP.text, recoverCtrl.labSmallMP.text, recoverCtrl.labBigMP.text });
		StatChar s = hero.stat;
		Assert.Equal(300, s.maxHP);

		Buy("SmallHP");
		// At full HP the potion is refused and no gold is taken.
		Assert.True(Shown("PopupNotNeedRecover"));
		Assert.Equal(50, GM.goldCount);
		Tap(GameObject.Find("PopupNotNeedRecover").transform.Find("BtnClose").gameObject);

		s.HP = 100;
		s.MP = 10;
		Buy("SmallHP");
		// Traced: 100 HP plus a small potion gives 250, and the next one is capped at maxHP 300;
		// each costs 2 gold.
		Assert.Equal((250, 48), (s.HP, GM.goldCount));
		Buy("SmallHP");
		Assert.Equal((300, 46), (s.HP, GM.goldCount));
		s.HP = 1;
		Buy("BigHP");
		Assert.Equal((300, 42), (s.HP, GM.goldCount));
		// MP goes from 10 to 60 for 3 gold, then to 100 for 4, leaving 35.
		Buy("SmallMP");
		Assert.Equal((60, 39), (s.MP, GM.goldCount));
		Buy("BigMP");
		Assert.Equal((100, 35), (s.MP, GM.goldCount));
		Assert.Equal("35", recoverCtrl.labGoldByChar.text);
		Assert.False(Shown("PopupCashOut"));

		// Paying 32 of the 35 leaves 3, one short of a big MP potion, so the buy opens the
		// cash-out popup and MP stays 0.
		GM.PayCash(0, 32);
		s.MP = 0;
		Buy("BigMP");
		Assert.True(Shown("PopupCashOut"));
		Assert.Equal((0, 3), (s.MP, GM.goldCount));
	}

	// the potion button, then the buy button in its popup
	static void Buy(string kind)
	{
		Tap(GameObject.Find("Btn" + kind));
		Assert.True(Shown("Popup" + kind));
		Tap(GameObject.Find("BtnBuy" + kind));
		Assert.False(Shown("Popup" + kind));
	}

	[Fact]
	public void J24_PauseResumeQuit()
	{
		Enter("1-1", Difficulty.Easy);
		// paused while an enemy attacks the hero: nothing hits him over the pause
		Assert.True(Program.PlayBattle(() => guiCtrl.kills >= 3 && guiCtrl.EXPCount % 2 == 1
			&& enemyCtrl.enemys.Exists(e => e.state == CharState.Attack)));
		Tap(GameObject.Find("BtnPause"));
		Assert.True(Shown("PanelPause"));
		Assert.True(gameCtrl.isPause);
		// Game time and the first enemy's position are held too, so the pause is shown to stop
		// time and movement, not only damage.
		float t = Time.time;
		int hp = hero.stat.HP;
		Vector3 p = enemyCtrl.enemys[0].transform.position;
		EngineHost.Frames(45);
		Assert.Equal(t, Time.time);
		Assert.Equal(hp, hero.stat.HP);
		Assert.Equal(p, enemyCtrl.enemys[0].transform.position);
		Tap(GameObject.Find("BtnResume"));
		Assert.False(Shown("PanelPause"));
		EngineHost.Frames(30);
		// After resuming, 30 frames move game time on by more than half a second.
		Assert.True(Time.time > t + 0.5f);

		Tap(GameObject.Find("BtnPause"));
		int copper = int.Parse(guiCtrl.labCopper.text), exp = int.Parse(guiCtrl.labEXP.text);
		Assert.True(copper > 0 && exp % 2 == 1);
		Tap(GameObject.Find("BtnQuitByHalfway"));
		Assert.True(EngineHost.RunUntil(() => Application.loadedLevelName == "Menu", 10));
		// Reloading the save makes the checks read what the quit stored; the halves use integer
		// division, so 7 copper would keep 3.
		GM.LoadPlayerDate();
		Assert.Equal(100 + copper / 2, GM.copperCount);
		Assert.Equal(exp / 2, GM.pointCount);
		Assert.Equal(0, GM.LoadLevelScore());
	}
}
