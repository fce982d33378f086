// J15-J18: menu navigation, quitting, saving on pause and the developer menu.
using UnityEngine;
using Xunit;

public class MenuNavTests : GameTest
{
	static GameObject Common(string name)
	{
		return MenuScene.panelCommon.transform.Find(name).gameObject;
	}

	static void Escape()
	{
		EngineHost.KeyDown(KeyCode.Escape);
		EngineHost.Frame();
	}

	static string[] History()
	{
		return MenuCtrl.self.clickButtonHistory.ConvertAll(g => g.name).ToArray();
	}

	static bool Shown(GameObject parent, string child)
	{
		return parent.transform.Find(child).gameObject.activeSelf;
	}

	// J15: the panel buttons show one main panel at a time and keep the history; back (tap or
	// Escape, half a second apart) re-opens the previous one; Escape closes a popup first.
	[Fact]
	public void PanelsHistoryAndBack()
	{
		StartMenu(1);
		Assert.True(MenuScene.panelMap.activeSelf);
		Tap(MenuScene.Level(1, 1)); // the map's first tap starts the history (UIFixMapButton)
		Assert.Equal(new[] { "Level_1_1" }, History());
		Tap(MenuScene.panelDifficulty.transform.Find("BtnCloseDifficulty").gameObject);

		Tap(Common("BtnToUpgrade"));
		Assert.True(MenuScene.panelUpgrade.activeSelf);
		Assert.Equal(Vector3.zero, MenuScene.panelUpgrade.transform.position);
		Assert.False(MenuScene.panelMap.activeSelf);
		Tap(Common("BtnToStore"));
		Assert.True(MenuScene.panelStore.activeSelf && MenuScene.panelBag.activeSelf);
		Assert.False(MenuScene.panelUpgrade.activeSelf);
		Tap(Common("BtnToAchievement"));
		Assert.False(MenuScene.panelBag.activeSelf); // RadioPanel
		Assert.Equal(new[] { "Level_1_1", "BtnToUpgrade", "BtnToStore", "BtnToAchievement" }, History());

		Tap(Common("BtnBack"));
		Assert.True(MenuScene.panelStore.activeSelf);
		Assert.False(MenuScene.panelAchievement.activeSelf);
		Assert.Equal(new[] { "Level_1_1", "BtnToUpgrade", "BtnToStore" }, History());
		EngineHost.Frames(15);
		Escape();
		Assert.True(MenuScene.panelUpgrade.activeSelf);
		Assert.Equal(new[] { "Level_1_1", "BtnToUpgrade" }, History());
		Tap(Common("BtnToEquip"));
		Escape(); // within half a second of the last: nothing
		Assert.True(MenuScene.panelEquip.activeSelf);
		EngineHost.Frames(15);
		Escape();
		Assert.True(MenuScene.panelUpgrade.activeSelf);

		// a popup open: Escape closes it and the panel stays
		Tap(Common("BtnToStore"));
		EngineHost.Frames(15);
		Tap(Common("BtnIAP"));
		Assert.True(MenuCtrl.self.isPopuping);
		Escape();
		Assert.False(MenuScene.panelIAP.activeSelf);
		Assert.False(MenuCtrl.self.isPopuping);
		Assert.True(MenuScene.panelStore.activeSelf);
	}

	// J15: the effects follow the panels (FollowActive, FollowsActive every third frame, AutoActive);
	// UIBtnLoadScene goes through the Loading scene to its scene.
	[Fact]
	public void FollowersAndTheSceneButton()
	{
		StartMenu(1);
		GameObject uiRoot = MenuScene.uiRoot;
		EngineHost.Frames(3);
		Assert.True(Shown(uiRoot, "MapEffect/Particles") && Shown(uiRoot, "BackgroundEffect/Particles"));
		Assert.False(Shown(uiRoot, "BagFrame/Top"));
		Tap(Common("BtnIAP"));
		EngineHost.Frames(3);
		Assert.False(Shown(uiRoot, "MapEffect/Particles") || Shown(uiRoot, "BackgroundEffect/Particles"));
		Tap(MenuScene.panelIAP.transform.Find("BtnClose").gameObject);
		Tap(Common("BtnToStore"));
		EngineHost.Frames(3);
		Assert.False(Shown(uiRoot, "MapEffect/Particles"));
		Assert.True(Shown(uiRoot, "BackgroundEffect/Particles"));
		Assert.True(Shown(uiRoot, "BagFrame/Top") && Shown(uiRoot, "BagFrame/Bottom"));

		GM.isStart = false;
		StartMenu(0);
		Tap(MenuScene.panelSelectPlayer.transform.Find("BtnBattleTest").gameObject);
		Assert.Equal(GM.LoadingName, Application.loadedLevelName);
		Assert.True(EngineHost.RunUntil(() => Application.loadedLevelName == "BattleTest", 5));
	}

	// J16: on Android Escape asks before quitting: no goes on, yes ends the application through the
	// activity; the save-slot panel's quit button quits at once; in battle Escape taps pause.
	[Fact]
	public void EscapeQuits()
	{
		EngineHost.platform = RuntimePlatform.Android;
		try
		{
			StartMenu(1);
			Escape();
			KMUIMessageBox box = MenuScene.popups.GetComponentInChildren<KMUIMessageBox>();
			Assert.Equal("确认退出吗？", box.labBody.text);
			Tap(box.btnNo);
			Assert.False(EngineHost.quitRequested);
			Assert.Null(MenuScene.popups.GetComponentInChildren<KMUIMessageBox>());
			Escape();
			Tap(MenuScene.popups.GetComponentInChildren<KMUIMessageBox>().btnYes);
			Assert.True(EngineHost.quitRequested);
		}
		finally
		{
			EngineHost.platform = RuntimePlatform.WindowsPlayer;
		}

		EngineHost.quitRequested = false;
		Escape(); // not on Android: no box
		Assert.Null(MenuScene.popups.GetComponentInChildren<KMUIMessageBox>());
		GM.isStart = false;
		StartMenu(0);
		Escape();
		Assert.True(EngineHost.quitRequested);

		GM.isStart = false;
		StartMenu(1);
		GM.currentLevelName = "InitLevel_1_1";
		EngineHost.LoadScene("GameScene01");
		EngineHost.Frames(2);
		Escape();
		Assert.True(GameCtrl.self.isPause);
		Assert.Equal(0f, Time.timeScale);
	}

	// J17: a pause saves the player's data (and the battle's in battle), the resume reloads them.
	[Fact]
	public void PauseSavesResumeReloads()
	{
		StartMenu(1);
		string key = AchievementCtrl.charName, first = PlayerPrefs.GetString(key);
		GM.AddGold(10);
		EngineHost.Frame();
		Assert.Equal("60", MenuScene.labGold.text);
		PlayerPrefs.DeleteKey(key);
		EngineHost.Pause(true);
		Assert.NotEqual("", PlayerPrefs.GetString(key));
		PlayerPrefs.SetString(key, first); // the save as it was before the gold
		EngineHost.Pause(false);
		Assert.Equal(50, GM.goldCount);
		EngineHost.Frame();
		Assert.Equal("50", MenuScene.labGold.text);

		GM.currentLevelName = "InitLevel_1_1";
		EngineHost.LoadScene("GameScene01");
		EngineHost.Frames(2);
		GM.gameData.copperCount = 7;
		EngineHost.Pause(true);
		GM.gameData.copperCount = 99;
		EngineHost.Pause(false);
		Assert.Equal(7, GM.gameData.copperCount);
	}

	static void Click(float x, float y)
	{
		EngineHost.ClickGUI(new Vector2(x, y));
		EngineHost.Frame();
	}

	// J18: the corner button opens the developer menu once a slot is chosen; its buttons open every
	// level but chapter 1's last on Hard, open the towers and give copper, gold and EXP, all saved.
	[Fact]
	public void DeveloperMenu()
	{
		StartMenu(1);
		Click(350, 10); // closed: nothing
		Assert.Equal(100, GM.copperCount);
		Click(30, 30);
		Click(150, 10);
		Assert.Equal(100, GM.GetLevelScore("InitLevel_1_5", "Easy"));
		Assert.Equal(100, GM.GetLevelScore("InitLevel_1_4", "Hard"));
		Assert.Equal(0, GM.GetLevelScore("InitLevel_1_5", "Hard"));
		Click(250, 10);
		Assert.Contains("T0010", GM.unlockTowerStrKey);
		Assert.DoesNotContain("T0007", GM.unlockTowerStrKey);
		Click(350, 10);
		Assert.Equal(50100, GM.copperCount);
		Assert.Equal(550, GM.goldCount);
		Assert.Equal(50000, GM.pointCount);
		Click(30, 30);
		Click(350, 10);
		Assert.Equal(550, GM.goldCount);

		GM.isStart = false;
		StartMenu(1);
		Assert.Equal(550, GM.goldCount);
		Assert.Contains("T0010", GM.unlockTowerStrKey);
		Assert.True(MenuScene.Level(2, 1).collider.enabled);
	}
}
