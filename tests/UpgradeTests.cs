// J5 and J6: the hero and the towers upgraded with EXP on the upgrade panel (and the worn-gear
// panel's hero button), through the menu's taps.
using UnityEngine;
using Xunit;

public class UpgradeTests : GameTest
{
	static UpgradeCtrl Ctrl { get { return MenuScene.upgradeCtrl; } }
	static GameObject PopupCashOut { get { return MenuScene.popupCtrl.pnlCashOut; } }

	static GameObject Top(string button)
	{
		return MenuScene.panelCommon.transform.Find(button).gameObject;
	}

	// The stats the panel shows now (the last Refresh's widgets).
	static T Shown<T>(GameObject parent) where T : Component
	{
		return parent.GetComponentInChildren<T>();
	}

	static void ToHero()
	{
		Tap(Top("BtnToUpgrade"));
		Tap(MenuScene.panelUpgrade.transform.Find("BtnCharIcon").gameObject);
	}

	[Fact]
	public void J5_HeroUpgradeSpendsEXPAndIsSaved()
	{
		StartMenu(1);
		ToHero();
		Assert.Equal("等级： 1", Ctrl.level.text);
		Assert.Equal("[7FFF00]100[-]", Ctrl.nextLevelEXP.text);
		Assert.Equal("25[99D1D3] +(5)", Shown<ValueDetailForChar>(Ctrl.sliderParent).txtATK.text); // worn weapon

		GM.AddEXP(130);
		Tap(Ctrl.btnUpgrade);
		Assert.Equal("等级： 2", Ctrl.level.text);
		Assert.Equal("[7FFF00]200[-]", Ctrl.nextLevelEXP.text);
		Assert.Equal("30[99D1D3] +(5)", Shown<ValueDetailForChar>(Ctrl.sliderParent).txtATK.text);
		Assert.False(PopupCashOut.activeSelf);
		GM.LoadPlayerDate();
		Assert.Equal(2, GM.getStatChar.level);
		Assert.Equal(30, GM.pointCount);
	}

	[Fact]
	public void J5_HeroUpgradeRefusedWhenShortAndStopsAtLevel30()
	{
		StartMenu(1);
		ToHero();
		GM.AddEXP(99);
		Tap(Ctrl.btnUpgrade);
		Assert.Equal("等级： 1", Ctrl.level.text);
		Assert.Equal(99, GM.pointCount);
		Assert.True(PopupCashOut.activeSelf);

		// the worn-gear panel's button: the same cost, its stats shown there; short does nothing
		Tap(Top("BtnToEquip"));
		GameObject btn = MenuScene.panelEquip.transform.Find("BtnUpgradeChar").gameObject;
		Tap(btn);
		Assert.Equal(1, GM.getStatChar.level);
		GM.AddEXP(1);
		Tap(btn);
		Assert.Equal(2, GM.getStatChar.level);
		Assert.Equal(0, GM.pointCount);
		Assert.Equal("35", MenuScene.menuChar.labATK.text);

		for (int i = 2; i < 29; i++)
			GM.UpgradeChar();
		GM.AddEXP(100000);
		ToHero();
		Tap(Ctrl.btnUpgrade);
		Assert.Equal("等级： 30", Ctrl.level.text);
		Assert.Equal("已满级", Ctrl.labUpgrade.text);
		Assert.Equal("", Ctrl.nextLevelEXP.text);
		int exp = GM.pointCount;
		Tap(Ctrl.btnUpgrade);
		Tap(btn);
		GM.LoadPlayerDate();
		Assert.Equal(30, GM.getStatChar.level);
		Assert.Equal(exp, GM.pointCount);
	}

	// A slot whose save has T0001 and T0002 unlocked (as battles leave it).
	static void StartWithTwoTowers()
	{
		StartMenu(1);
		GM.UnlockTower("T0002");
		GM.SavePlayerData();
		StartMenu(1);
	}

	[Fact]
	public void J6_TowerUpgradeFromTheGallerySpendsEXPAndIsSaved()
	{
		StartWithTwoTowers();
		Tap(Top("BtnToUpgrade"));
		Tap(MenuScene.panelUpgrade.transform.Find("BtnTowerGallery").gameObject);
		EngineHost.Frame();
		// the gallery opened: its camera shows the unlocked towers, the one in front on the panel
		Assert.Equal(2, MenuScene.towerCamera.uiTowerTable.transform.childCount);
		Assert.Equal("箭塔", Ctrl.charName.text);
		Assert.Equal("[7FFF00]300[-]", Ctrl.nextLevelEXP.text);
		Assert.Equal("150", Shown<ValueDetailForTower>(Ctrl.sliderParent).txtHP.text);

		// the hero shown, then the gallery's button: the tower in front rises, not the hero
		Tap(MenuScene.panelUpgrade.transform.Find("BtnCharIcon").gameObject);
		GM.AddEXP(350);
		Tap(MenuScene.towerCamera.button);
		Assert.Equal("箭塔", Ctrl.charName.text);
		Assert.Equal("等级： 2", Ctrl.level.text);
		Assert.Equal("[7FFF00]600[-]", Ctrl.nextLevelEXP.text);
		Assert.Equal("180", Shown<ValueDetailForTower>(Ctrl.sliderParent).txtHP.text);
		GM.LoadPlayerDate();
		Assert.Equal(2, GM.FindTLevelByStrKey("T0001"));
		Assert.Equal(1, GM.getStatChar.level);
		Assert.Equal(50, GM.pointCount);
	}

	[Fact]
	public void J6_TowerUpgradeShortOfEXPLockedTowersAndLevel10()
	{
		StartWithTwoTowers();
		Tap(Top("BtnToUpgrade"));
		UILockTower[] locks = MenuScene.unlockSkill.lockTowers;
		Assert.True(MenuScene.towers[1].isUnlock);
		Assert.False(locks[1].childs[0].enabled);
		Assert.False(MenuScene.towers[2].isUnlock);
		Assert.True(locks[2].childs[0].enabled);

		Tap(MenuScene.towers[1]);
		string name = Ctrl.charName.text;
		Assert.NotEqual("箭塔", name);
		GM.AddEXP(299);
		Tap(Ctrl.btnUpgrade);
		Assert.True(PopupCashOut.activeSelf);
		Assert.Equal(1, GM.FindTLevelByStrKey("T0002"));
		Assert.Equal(299, GM.pointCount);

		// a locked tower's tap changes nothing
		Tap(MenuScene.towers[2]);
		Assert.Equal(name, Ctrl.charName.text);

		for (int i = 1; i < 10; i++)
			GM.UpgradeTower("T0002");
		GM.AddEXP(100000);
		Tap(MenuScene.towers[1]);
		Assert.Equal("已满级", Ctrl.labUpgrade.text);
		Tap(Ctrl.btnUpgrade);
		Assert.Equal(10, GM.FindTLevelByStrKey("T0002"));
		Assert.Equal(100299, GM.pointCount);
	}
}
