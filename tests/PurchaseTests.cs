// J11-J14: in-app purchases, gold for copper, the offer wall and ads, from their taps in the menu.
using UnityEngine;
using Xunit;

public class PurchaseTests : GameTest
{
	static GameObject Child(GameObject parent, string name)
	{
		return parent.transform.Find(name).gameObject;
	}

	static GameObject Common(string name)
	{
		return Child(MenuScene.panelCommon, name);
	}

	// The message box KMUITools has open (null when none).
	static KMUIMessageBox Box()
	{
		return MenuScene.popups.GetComponentInChildren<KMUIMessageBox>();
	}

	static void Answer(bool yes)
	{
		KMUIMessageBox box = Box();
		Tap(yes ? box.btnYes : box.btnNo);
	}

	static bool Shown(string content)
	{
		return MenuCtrl.self.iapPanelDialog.activeSelf && Child(MenuCtrl.self.iapPanelDialog, content).activeSelf;
	}

	static GameObject CloseDialog
	{
		get { return Child(MenuCtrl.self.iapPanelDialog, "BtnClose"); }
	}

	// J11: the store takes no money, so the pack is refused and the failed message shows; paid (set
	// by the test alone) it credits the pack, and the one-time gold pack goes for good.
	[Fact]
	public void BuyingAPackIsRefusedUntilTheStorePays()
	{
		StartMenu(1);
		Tap(Common("BtnLibao"));
		Tap(Child(MenuScene.panelLibao, "BtnBuyLibao"));
		Assert.True(Shown("Failed"));
		Assert.False(Shown("Succeed"));
		Assert.Equal(50, GM.goldCount);
		Assert.Equal(0, GM.pointCount);
		Tap(CloseDialog);
		Assert.False(MenuCtrl.self.iapPanelDialog.activeSelf);

		EngineHost.storePays = true;
		Tap(Child(MenuScene.panelLibao, "BtnBuyLibao"));
		Assert.True(Shown("Succeed"));
		Assert.False(Shown("Failed"));
		Assert.Equal(50 + 115, GM.goldCount);
		Assert.Equal(11000, GM.pointCount);

		Tap(Common("BtnIAP"));
		Assert.True(MenuScene.panelIAP.activeSelf);
		Tap(MenuScene.iapMenuCtrl.btn_iap_1Golds);
		Assert.Equal(50 + 115 + 5, GM.goldCount);
		Assert.True(MenuScene.iapMenuCtrl.btn_iap_1Golds == null);

		// saved, and the next menu leaves the one-time pack out
		StartMenu(1);
		Tap(Common("BtnIAP"));
		Assert.Equal(50 + 115 + 5, GM.goldCount);
		Assert.Equal(11000, GM.pointCount);
		Assert.Null(MenuScene.iapMenuCtrl.objParent.transform.Find("BtnIAP_Gold1"));
		Assert.NotNull(MenuScene.iapMenuCtrl.objParent.transform.Find("BtnIAP_FewGold"));
	}

	// J12: yes pays 10 gold for 2000 copper; no does nothing; short of gold shows the lack-of-gold box.
	[Fact]
	public void GoldBuysCopper()
	{
		StartMenu(1);
		Tap(Common("BtnIAP"));
		GameObject few = Child(MenuScene.panelIAP, "BtnFewCoppers"), some = Child(MenuScene.panelIAP, "BtnSomeCoppers");
		Tap(few);
		Assert.Equal("用10金币兑换2000铜钱？", Box().labBody.text);
		Answer(true);
		Assert.Equal(2100, GM.copperCount);
		Assert.Equal(40, GM.goldCount);

		Tap(some);
		Answer(false);
		Assert.Equal(2100, GM.copperCount);
		Assert.Equal(40, GM.goldCount);

		Tap(some);
		Answer(true);
		Assert.Equal("金币不足", Box().labBody.text);
		Assert.False(Box().btnNo.activeSelf);
		Answer(true);
		Assert.Equal(2100, GM.copperCount);
		Assert.Equal(40, GM.goldCount);

		GM.LoadPlayerDate();
		Assert.Equal(2100, GM.copperCount);
	}

	// J13: the wall's points (set by the test) are read by language, YouMi for Chinese and Tapjoy
	// otherwise, shown, and redeemed into gold (points/10) or EXP (points*5); none redeem nothing.
	[Fact]
	public void OfferWallPointsRedeemIntoGoldOrEXP()
	{
		StartMenu(1);
		WallCtrl wall = MenuScene.wallCtrl;
		Tap(Common("BtnToWall"));
		Assert.True(MenuScene.panelWall.activeSelf);
		Assert.True(EngineHost.RunUntil(() => wall.labScore.text == "0", 130));
		Tap(Child(MenuScene.panelWall, "BtnRedeemGold"));
		Tap(Child(MenuScene.panelWall, "BtnRedeemEXP"));
		Assert.Equal(50, GM.goldCount);
		Assert.Equal(0, GM.pointCount);
		Assert.True(MenuScene.panelWall.activeSelf);

		KMYouMi.points = 57;
		Assert.True(EngineHost.RunUntil(() => wall.labScore.text == "57", 130));
		Assert.Equal("5", wall.labRedeemGold.text);
		Assert.Equal("285", wall.labRedeemEXP.text);
		Tap(Child(MenuScene.panelWall, "BtnShowYouMiWall"));
		Tap(Child(MenuScene.panelWall, "BtnRedeemGold"));
		Assert.Equal(55, GM.goldCount);
		Assert.Equal(0, KMYouMi.points);
		Assert.False(MenuScene.panelWall.activeSelf);

		EngineHost.RegisterResource("English", Resources.Load("Chinese"));
		Localization.instance.currentLanguage = "English";
		try
		{
			TapjoyPlugin.tapPoints = 40;
			Tap(Common("BtnToWall"));
			Assert.True(EngineHost.RunUntil(() => wall.labScore.text == "40", 130));
			Tap(Child(MenuScene.panelWall, "BtnRedeemEXP"));
			Assert.Equal(200, GM.pointCount);
			Assert.Equal(55, GM.goldCount);
			Assert.Equal(0, TapjoyPlugin.tapPoints);
		}
		finally
		{
			Localization.instance.currentLanguage = "Chinese";
			TapjoyPlugin.tapPoints = KMYouMi.points = 0;
		}
		GM.LoadPlayerDate();
		Assert.Equal(200, GM.pointCount);
	}

	static void Battle(string level)
	{
		Chartboost.calls.Clear();
		AdMob.calls.Clear();
		RevMob.calls.Clear();
		GM.currentLevelName = level;
		GM.difficulty = Difficulty.Easy;
		EngineHost.LoadScene("GameScene01");
		EngineHost.Frames(3);
	}

	// J14: from the second level on a battle starts the ads (banner, interstitial, the RevMob session
	// whose listener makes its link); more games reach Chartboost and the activity.
	[Fact]
	public void AdsShowInBattleFromTheSecondLevel()
	{
		StartMenu(1);
		Tap(Common("BtnMoreGames"));
		Assert.Contains("showMoreApps", Chartboost.calls);
		Tap(Common("BtnGameMore"));

		Battle("InitLevel_1_1");
		Assert.Empty(AdMob.calls);
		Battle("InitLevel_1_2");
		Assert.Equal(new[] { "createBanner" }, AdMob.calls);
		Assert.Equal(new[] { "showInterstitial Default" }, Chartboost.calls);
		Assert.Equal(new[] { "Start KMADListener", "CreateAdLink" }, RevMob.calls);
	}

	// J14: removing the ads asks, needs 100 gold (else the lack-of-gold box), takes them once and
	// keeps the battle's ads off.
	[Fact]
	public void RemovingAdsCosts100Gold()
	{
		StartMenu(1);
		Tap(Common("BtnRemoveAD"));
		Answer(true);
		Assert.Equal("金币不足", Box().labBody.text);
		Answer(true);
		Assert.Equal(50, GM.goldCount);

		GM.AddGold(60);
		Tap(Common("BtnRemoveAD"));
		Answer(false);
		Assert.Equal(110, GM.goldCount);
		Tap(Common("BtnRemoveAD"));
		Answer(true);
		Assert.Null(Box());
		Assert.Equal(10, GM.goldCount);
		GM.AddGold(100);
		Tap(Common("BtnRemoveAD"));
		Answer(true);
		Assert.Equal(110, GM.goldCount);

		Battle("InitLevel_1_2");
		Assert.Empty(AdMob.calls);
		Assert.Empty(Chartboost.calls);
		Assert.Empty(RevMob.calls);
		GM.LoadPlayerDate();
		Assert.Equal(110, GM.goldCount);
	}
}
