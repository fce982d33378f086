// J1 (start, choose a save slot), J2 (reset a slot), and the save rules they rest on: the backup
// key, a changed device, three slots kept apart.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;
using static MenuScene;

public class SaveTests : GameTest
{
	// GM's PlayerPrefs keys of slot 1: main save and backup
	const string Main1 = "kljdhcqevbimeehtr", Backup1 = "pwhjtlwvd";

	// A phone restart: the statics stay, the menu starts as new and slot `slot` is tapped.
	static void Restart(int slot)
	{
		EngineHost.Reset();
		GM.isStart = false;
		StartMenu(slot);
	}

	static void CountUp()
	{
		Assert.True(EngineHost.RunUntil(() => labCopper.text == GM.copperCount.ToString() && labEXP.text == GM.pointCount.ToString()
			&& guiLabCopper.txt.text == GM.copperCount.ToString(), 120));
	}

	// A saved text damaged in place: its first byte flipped, so it still decrypts, to broken JSON.
	static void Break(string key)
	{
		byte[] b = Convert.FromBase64String(PlayerPrefs.GetString(key));
		b[0] ^= 1;
		PlayerPrefs.SetString(key, Convert.ToBase64String(b));
	}

	// The save made on another phone: its device id differs from this one's.
	static void SaveFromOtherDevice()
	{
		PlayerData data = (PlayerData)typeof(GM).GetField("playerData", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		data.device = "another phone";
		GM.SavePlayerData();
	}

	[Fact]
	public void NewSlotGetsTheDefaultSaveAndTheLabelsCountToIt()
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			EngineHost.LoadScene("Menu");
			EngineHost.Frames(2);
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.Contains("The decrypt : {user:28, aaa:47777}", log.ToString());
		Assert.False(PlayerPrefs.HasKey(Main1));

		Tap(slotButtons[0]);
		EngineHost.Frames(3);
		Assert.InRange(int.Parse(labCopper.text), 1, 99); // counting up
		CountUp();
		Assert.Equal(new[] { "100", "50", "0" }, new[] { labCopper.text, labGold.text, labEXP.text });
		Assert.Equal(new[] { "100", "0" }, new[] { guiLabCopper.txt.text, guiLabEXP.txt.text });
		Assert.Equal("T0001", GM.unlockTowerStrKey[0]);
		Assert.Equal(1, GM.towerLevel[0]);
		StatEquip weapon = GM.GetEquipped(EquipType.Weapon);
		Assert.Equal("equip_weapon_01", weapon.strKey);
		Assert.Equal(1, weapon.level);
		Assert.True(PlayerPrefs.HasKey(Main1));
		// the map and the top bar are shown, the slots gone
		Assert.True(panelMap.activeSelf && panelCommon.activeSelf);
		Assert.False(panelSelectPlayer.activeSelf);
		Assert.True(Level(1, 1).collider.enabled);
		Assert.False(Level(1, 2).collider.enabled);
	}

	[Fact]
	public void SetSaveResetsThatSlotOnly()
	{
		foreach (int slot in new[] { 1, 2 })
		{
			Restart(slot);
			GM.AddCopper(500 * slot);
			GM.currentLevelName = "InitLevel_1_1";
			GM.difficulty = Difficulty.Easy;
			GM.SaveLevelScore(900);
			GM.SavePlotRead(true);
			AchievementCtrl.curAch.kills = 40;
			AchievementCtrl.GetAchState.isDone[0] = AchievementCtrl.GetAchState.isGot[0] = 1;
			AchievementCtrl.SaveAchievement();
		}

		Restart(0);
		Tap(setSaveButtons[0]);
		Assert.True(dialogSetSave.activeSelf);
		Tap(dialogSetSave.transform.Find("BtnSet").gameObject);
		Assert.False(dialogSetSave.activeSelf);

		Tap(slotButtons[0]);
		CountUp();
		Assert.Equal("100", labCopper.text);
		Assert.Equal(0, GM.GetLevelScore("InitLevel_1_1", "Easy"));
		Assert.False(Level(1, 1).starsSpr.enabled);
		Assert.False(Level(1, 2).collider.enabled);
		Assert.False(GM.isReadPlot);
		Assert.Equal(0, AchievementCtrl.curAch.kills);
		Assert.Equal(0, AchievementCtrl.GetAchState.isGot[0]);

		Restart(2);
		Assert.Equal(1100, GM.copperCount);
		Assert.Equal(900, GM.GetLevelScore("InitLevel_1_1", "Easy"));
		Assert.True(Level(1, 2).collider.enabled);
		Assert.True(GM.isReadPlot);
		Assert.Equal(40, AchievementCtrl.curAch.kills);
		Assert.Equal(1, AchievementCtrl.GetAchState.isGot[0]);
	}

	[Fact]
	public void UsedSlotsReadTheirOwnSaves()
	{
		for (int slot = 1; slot <= 3; slot++)
		{
			Restart(slot);
			Assert.Equal(100, GM.copperCount);
			GM.AddCopper(slot);
			GM.AddEXP(10 * slot);
			GM.UnlockTower("T000" + (slot + 1));
			GM.SavePlayerData();
		}
		for (int slot = 1; slot <= 3; slot++)
		{
			Restart(slot);
			CountUp();
			Assert.Equal((100 + slot).ToString(), labCopper.text);
			Assert.Equal((10 * slot).ToString(), labEXP.text);
			Assert.Equal(new[] { "T0001", "T000" + (slot + 1) }, new[] { GM.unlockTowerStrKey[0], GM.unlockTowerStrKey[1] });
			Assert.Null(GM.unlockTowerStrKey[2]);
		}
	}

	[Fact]
	public void BrokenMainSaveFallsBackToTheBackup()
	{
		StartMenu(1);
		GM.AddCopper(677);
		Break(Main1);
		Restart(1);
		Assert.Equal(777, GM.copperCount);
		// the main key holds the save again
		Restart(1);
		Assert.Equal(777, GM.copperCount);

		// both broken: the default save
		Break(Main1);
		Break(Backup1);
		Restart(1);
		Assert.Equal(100, GM.copperCount);
		Assert.Equal("T0001", GM.unlockTowerStrKey[0]);
	}

	[Fact]
	public void ChangedDeviceKeepsTheSaveWhileTheBackupReads()
	{
		StartMenu(1);
		GM.AddCopper(677);
		SaveFromOtherDevice();
		Restart(1);
		Assert.Equal(777, GM.copperCount);

		Break(Backup1);
		Restart(1);
		Assert.Equal(100, GM.copperCount);
	}
}
