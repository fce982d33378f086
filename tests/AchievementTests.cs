// J10: achievements, their rows in the menu, collecting awards and the Game Center reports.
using System.Linq;
using UnityEngine;
using Xunit;

public class AchievementTests : GameTest
{
	static UIAchievement Row(int index)
	{
		return MenuScene.achieveCtrl.tblAchievement.GetComponentsInChildren<UIAchievement>()[index - 1];
	}

	// The game started again, slot `slot` chosen, the achievements shown.
	static void Restart(int slot)
	{
		GM.isStart = false;
		StartMenu(slot);
		Tap(MenuScene.panelCommon.transform.Find("BtnToAchievement").gameObject);
	}

	static string[] Awards(UIAchievement row)
	{
		return row.tblAwards.GetComponentsInChildren<LabelInGroup>().Select(g => g.labTarget.text).ToArray();
	}

	// Achievement 3 asks for more levels open than its target of 1: winning the first level on Easy
	// opens the second, the menu's map counts it, the row offers its award, collected once, saved for
	// slot 1 only.
	[Fact]
	public void AnOpenedLevelCompletesAnAchievementWhoseAwardIsCollectedOnce()
	{
		GameCenterManager.Instance.reports.Clear();
		StartMenu(1);
		Assert.Same(MenuScene.panelSelectPlayer.transform.Find("Logo").GetComponent<UISprite>().atlas, VersionsManager.instance.atlasCZ);
		Tap(MenuScene.panelCommon.transform.Find("BtnToAchievement").gameObject);
		Assert.Equal(23, MenuScene.achieveCtrl.tblAchievement.GetComponentsInChildren<UIAchievement>().Length);
		UIAchievement row = Row(3);
		Assert.Equal("初次阵亡", Row(1).labDesc.text);
		Assert.Equal(new[] { "+500", "+5", "+200" }, Awards(row));
		Assert.Equal("未完成", row.btnGetAward.labTarget.text);
		Assert.False(row.btnGetAward.collider.enabled);
		Assert.DoesNotContain(GameCenterManager.Instance.reports, r => r.Contains("CZ_ACH_03"));

		GM.currentLevelName = "InitLevel_1_1";
		GM.difficulty = Difficulty.Easy;
		GM.SaveLevelScore(80);
		EngineHost.LoadScene("Menu");
		EngineHost.Frames(2);
		Tap(MenuScene.panelCommon.transform.Find("BtnToAchievement").gameObject);
		row = Row(3);
		Assert.Equal("领取", row.btnGetAward.labTarget.text);
		Assert.True(row.btnGetAward.collider.enabled);
		Assert.Contains("ReportAchievement CZ_ACH_03 100", GameCenterManager.Instance.reports);

		Tap(row.btnGetAward);
		Assert.Equal(600, GM.copperCount);
		Assert.Equal(55, GM.goldCount);
		Assert.Equal(200, GM.pointCount);
		Assert.Equal("已领取", row.btnGetAward.labTarget.text);
		Assert.False(row.btnGetAward.collider.enabled);
		Assert.DoesNotContain("isGot", PlayerPrefs.GetString(AchievementCtrl.charName + "done"));

		// the Game Center buttons: its achievements shown; a refresh reports again the completion no
		// signed-in player's banner recorded
		GameCenterManager.Instance.reports.Clear();
		Tap(MenuScene.panelAchievement.transform.Find("BtnShowAchievementByGameCenter").gameObject);
		Tap(MenuScene.panelAchievement.transform.Find("BtnRefreshGameCenterAch").gameObject);
		Assert.Equal("ShowAchievements", GameCenterManager.Instance.reports[0]);
		Assert.Contains("ReportAchievement CZ_ACH_03 100", GameCenterManager.Instance.reports);

		Restart(2);
		Assert.Equal("未完成", Row(3).btnGetAward.labTarget.text);
		Assert.Equal(50, GM.goldCount);
		Restart(1);
		Assert.Equal("已领取", Row(3).btnGetAward.labTarget.text);
		Assert.False(Row(3).btnGetAward.collider.enabled);
		Assert.Equal(55, GM.goldCount);
	}

	// RefreshAch: partial progress goes to Game Center as a percentage, only when it improves; the
	// completion sets done and is reported until a signed-in player's banner records it; a case that
	// reports only on completion sends nothing before.
	[Fact]
	public void GameCenterHearsOnlyImprovements()
	{
		StartMenu(1);
		GameCenterManager gc = GameCenterManager.Instance;
		gc.reports.Clear();
		AchievementCtrl.curAch.kills = 25;
		AchievementCtrl.RefreshAch(4);
		AchievementCtrl.RefreshAch(4);
		Assert.Equal(new[] { "ReportAchievement CZ_ACH_04 25" }, gc.reports);
		Assert.Equal(0, AchievementCtrl.GetAchState.isDone[3]);

		AchievementCtrl.curAch.kills = 100;
		AchievementCtrl.RefreshAch(4);
		Assert.Equal(1, AchievementCtrl.GetAchState.isDone[3]);
		Assert.Equal(new[] { "ReportAchievement CZ_ACH_04 100", "ShowDefaultAchievementCompletionBanner CZ_ACH_04" }, gc.reports.Skip(1));
		try
		{
			gc.signedIn = true;
			AchievementCtrl.RefreshAch(4);
			int sent = gc.reports.Count;
			AchievementCtrl.curAch.kills = 0;
			AchievementCtrl.RefreshAch(4);
			Assert.Equal(sent, gc.reports.Count);
		}
		finally
		{
			gc.signedIn = false;
		}

		// case 3 wants more levels than its target of 1; case 7 (15 levels) reports only when done
		AchievementCtrl.curAch.levels = 1;
		AchievementCtrl.RefreshAch(3);
		Assert.Equal(0, AchievementCtrl.GetAchState.isDone[2]);
		AchievementCtrl.curAch.levels = 2;
		AchievementCtrl.RefreshAch(3);
		Assert.Equal(1, AchievementCtrl.GetAchState.isDone[2]);
		gc.reports.Clear();
		AchievementCtrl.curAch.levels = 5;
		AchievementCtrl.RefreshAch(7);
		Assert.Empty(gc.reports);
		AchievementCtrl.curAch.levels = 15;
		AchievementCtrl.RefreshAch(7);
		Assert.Equal(1, AchievementCtrl.GetAchState.isDone[6]);
		Assert.Equal("ReportAchievement CZ_ACH_07 100", gc.reports[0]);

		// saved with the player's data, per slot
		GM.SavePlayerData();
		AchievementCtrl.Init();
		Assert.Equal(1, AchievementCtrl.GetAchState.isDone[3]);
		Restart(2);
		Assert.Equal(0, AchievementCtrl.GetAchState.isDone[3]);
	}
}
