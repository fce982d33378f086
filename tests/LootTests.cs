// J25: copper and keys picked up in battle, then the chests after a win and their odds.
using System;
using UnityEngine;
using Xunit;

public class LootTests : GameTest
{
	// Seeds the generator so that the next Random.Range(0, 101), the chest's roll, gives r.
	static void NextRoll(int r)
	{
		for (int s = 0; ; s++)
		{
			UnityEngine.Random.seed = s;
			if (UnityEngine.Random.Range(0, 101) == r)
			{
				UnityEngine.Random.seed = s;
				return;
			}
		}
	}

	// The level won as its last step (ActionBase.WinEvent), waited until the chests show.
	static void Win()
	{
		BattleScene.action.WinEvent();
		Assert.True(EngineHost.RunUntil(() => !BattleScene.scoreCtrl.enabled, 150));
	}

	// Taps chest n; without a key confirms paying gold; the roll is r. Returns the reward's label.
	static string Open(int n, int r)
	{
		GameObject box = GameObject.Find("LootBox" + n);
		if (BattleScene.levelLootCtrl.GetKeyCount > 0)
		{
			NextRoll(r);
			Tap(box);
		}
		else
		{
			Tap(box);
			Assert.Equal("10", BattleScene.levelLootCtrl.labGold.text); // half the level's 20 gold
			NextRoll(r);
			Tap(GameObject.Find("BtnOpenBoxYes"));
			Assert.Null(GameObject.Find("PopupOpenBox"));
		}
		Assert.False(box.collider.enabled);
		return box.transform.Find("Desc").GetComponentInChildren<UILabel>().text;
	}

	[Fact]
	public void KillsDropLootAndChestsPayOut()
	{
		TowerTests.Battle("InitLevel_1_0", Difficulty.Easy);
		Assert.True(EngineHost.RunUntil(() => GameObject.Find("BtnTutorialContinue") != null, 30));
		EngineHost.Frame();
		Tap(GameObject.Find("BtnTutorialContinue"));
		Char hero = BattleScene.hero;
		BattleScene.action.AddEnemy(EnemyStrKey.NormalZombie, hero.transform.position + new Vector3(0, 0, 2));
		// the hero kills it: 5 EXP, and picks up the coin of 3 copper it drops
		Assert.True(EngineHost.RunUntil(() => BattleScene.guiCtrl.kills == 1, 300));
		Assert.Equal("5", BattleScene.guiCtrl.labEXP.text);
		Copper coin = BattleScene.lootCtrl.GetComponentInChildren<Copper>();
		Assert.Equal(3, coin.count);
		Assert.True(EngineHost.RunUntil(() => coin == null, 200));
		Assert.Equal(3, GM.gameData.copperCount);
		Assert.Equal("3", BattleScene.guiCtrl.labCopper.text);
		// a box key dropped at the hero's feet
		BattleScene.action.AddBoxKey(hero.transform);
		Assert.True(EngineHost.RunUntil(() => BattleScene.levelLootCtrl.GetKeyCount == 2, 30));
		Assert.Equal("1", BattleScene.guiCtrl.labKey.text);
		EngineHost.Pause(true);
		GM.LoadBattleData();
		Assert.Equal(3, GM.gameData.copperCount);
		Assert.Equal(5, GM.gameData.EXPCount);
		EngineHost.Pause(false);

		Win();
		Assert.Equal(103, GM.copperCount);
		// two chests open with keys, a third for 10 gold; the rolls pick copper, gold, EXP
		Assert.Equal("200", Open(1, 59));
		Assert.Equal("20", Open(2, 0));
		Assert.Equal(0, BattleScene.levelLootCtrl.GetKeyCount);
		Assert.Equal("100", Open(3, 100));
		Assert.Equal(303, GM.copperCount);
		Assert.Equal(60, GM.goldCount);
		// short of gold: the cash-out popup, the chest stays shut
		GM.PayCash(0, 55);
		Tap(GameObject.Find("LootBox4"));
		Assert.NotNull(GameObject.Find("PopupCashOut"));
		Assert.Null(GameObject.Find("PopupOpenBox"));
		Assert.Equal(5, GM.goldCount);
		Assert.True(GameObject.Find("LootBox4").collider.enabled);
		// gear rolled with the bag full gives copper instead
		GM.IncomeCash(0, 5);
		for (int i = 0; i < GM.bagPropsStrkey.Length; i++)
		{
			GM.AddPropInSlot("equip_boot_01", 1, i);
		}
		Assert.Equal("200", Open(4, 2));
		Assert.Equal(503, GM.copperCount);
		Assert.DoesNotContain("equip_weapon_01", GM.bagPropsStrkey);
		GM.LoadPlayerDate();
		Assert.Equal(503, GM.copperCount);
	}

	// Gold below oddsGold, gear below oddsGold + oddsEquip, copper below 60, EXP from 60 to 100;
	// copper and EXP grow with the difficulty.
	[Theory]
	[InlineData(Difficulty.Easy, 2, 1, "200", "100")]
	[InlineData(Difficulty.Normal, 4, 2, "280", "140")]
	[InlineData(Difficulty.Hard, 6, 3, "360", "180")]
	public void ChestRollFollowsTheDifficultysOdds(Difficulty difficulty, int gold, int equip, string copper, string exp)
	{
		TowerTests.Battle("InitLevel_1_0", difficulty);
		Win();
		int gold0 = GM.goldCount, exp0 = GM.pointCount;
		Assert.Equal("20", Open(1, gold - 1));
		Assert.Equal(GM.FindEquipStat("equip_weapon_01", 1).Name, Open(2, gold));
		Assert.Contains("equip_weapon_01", GM.bagPropsStrkey);
		Assert.Equal(copper, Open(3, gold + equip));
		Assert.Equal(exp, Open(4, 60));
		Assert.Equal(gold0 + 20 - 30, GM.goldCount);
		Assert.Equal(exp0 + int.Parse(exp), GM.pointCount);
	}
}
