// J7, J8 and J9: the bag and the worn gear, gear upgrades and the shop, through the menu's taps
// and drags (the upgrade's success roll fixed through the engine's Random.seed).
using UnityEngine;
using Xunit;

public class GearTests : GameTest
{
	static PropsCtrl Props { get { return MenuScene.propsCtrl; } }
	static EquipUpgradeCtrl Upgrade { get { return MenuScene.equipUpgrade; } }
	static PropsSlot Bag(int i) { return MenuScene.bagSlots[i]; }
	static EquipSlot Worn(EquipType t) { return EquipCtrl.self.GetEquipSlot(t); }

	static GameObject Find(Component parent, string name)
	{
		return parent.transform.Find(name).gameObject;
	}

	static GameObject Top(string button)
	{
		return MenuScene.panelCommon.transform.Find(button).gameObject;
	}

	// Slot 1 whose save holds these bag entries (key, level or count, ...) from index 0, read back
	// by the menu.
	static void StartWithBag(params object[] keyLevel)
	{
		StartMenu(1);
		for (int i = 0; i < keyLevel.Length; i += 2)
			GM.AddPropInSlot((string)keyLevel[i], (int)keyLevel[i + 1], i / 2);
		StartMenu(1);
	}

	// As NGUI's camera gives a drag: press on from, move (held: PropsInput makes the slot under
	// the pointer the current one), release over to.
	static void Drag(PropsSlot from, PropsSlot to)
	{
		EngineHost.mouseButton = true;
		EngineHost.mousePosition = MenuScene.uiCamera.WorldToScreenPoint(to.transform.position);
		from.SendMessage("OnPress", true);
		from.SendMessage("OnDrag", Vector2.one);
		EngineHost.Frame();
		EngineHost.mouseButton = false;
		from.SendMessage("OnPress", false);
		EngineHost.Frame();
		EngineHost.mousePosition = Vector3.zero;
	}

	static string Row(PropsInfo info, int i)
	{
		return info.tblStat.transform.GetChild(i).GetComponent<LabelInGroup>().labTarget.text;
	}

	static int Level(PropsSlot s)
	{
		return s.props.GetComponent<Equip>().eStat.level;
	}

	[Fact]
	public void J7_PutOnSwapTakeOffAndDrag()
	{
		StartWithBag("equip_weapon_01", 2, "equip_armor_01", 1);
		Tap(Top("BtnToEquip"));
		EngineHost.Frames(10);
		Assert.Equal("30", MenuScene.menuChar.labATK.text); // 25 and the worn level-1 weapon

		// selected: the frame on it, its info against the worn weapon
		Tap(Bag(0));
		Assert.NotNull(Bag(0).transform.Find("SelectFrame(Clone)"));
		Assert.True(Props.infoOnBagAtEquipPanel.gameObject.activeInHierarchy);
		Assert.Equal("10[7FFF00](+5)[-]", Row(Props.infoOnBagAtEquipPanel, 0));

		// put on: both full, they swap
		Tap(Find(Props.infoOnBagAtEquipPanel, "BtnPutOnEquip"));
		EngineHost.Frames(10);
		Assert.Equal(2, Level(Worn(EquipType.Weapon)));
		Assert.Equal(1, Level(Bag(0)));
		Assert.Equal("35", MenuScene.menuChar.labATK.text);

		// take off: into the first free bag slot
		Tap(Worn(EquipType.Weapon));
		Tap(Find(Props.infoOnEquip, "BtnGetOffEquip"));
		EngineHost.Frames(10);
		Assert.Null(Worn(EquipType.Weapon).props);
		Assert.Equal(2, Level(Bag(2)));
		Assert.Equal("25", MenuScene.menuChar.labATK.text);

		// dragged: onto a slot of another type it goes back; onto its own it is worn
		Drag(Bag(1), Worn(EquipType.Weapon));
		Assert.Null(Worn(EquipType.Weapon).props);
		Drag(Bag(1), Worn(EquipType.Armor));
		EngineHost.Frames(10);
		Assert.Null(Bag(1).props);
		Assert.Equal("320", MenuScene.menuChar.labHP.text);
		Assert.Same(Worn(EquipType.Armor), Props.currentSlot);
		Tap(Top("BtnToUpgrade"));
		ValueDetailForChar hero = MenuScene.upgradeCtrl.sliderParent.GetComponentInChildren<ValueDetailForChar>();
		Assert.Equal("300[99D1D3] +(20)", hero.txtHP.text);
		Assert.Equal("25", hero.txtATK.text);

		GM.LoadPlayerDate();
		Assert.Null(GM.GetEquipped(EquipType.Weapon));
		Assert.Equal("equip_armor_01", GM.GetEquipped(EquipType.Armor).strKey);
		Assert.Equal(new[] { "equip_weapon_01", "", "equip_weapon_01" }, GM.bagPropsStrkey[..3]);
		Assert.Equal(new[] { 1, 0, 2 }, GM.bagPropsLevelOrCount[..3]);
	}

	// The next roll of KMTools.OddsByInt(rate) succeeds or fails: the engine's Random seeded so.
	static void NextRoll(bool success, int rate)
	{
		for (int seed = 0; ; seed++)
		{
			Random.seed = seed;
			if ((Random.Range(0, 100) < rate) == success)
			{
				Random.seed = seed;
				return;
			}
		}
	}

	static void OpenUpgrade(PropsSlot slot)
	{
		Tap(Top("BtnToEquip")); // also closes the upgrade popups
		Tap(slot);
		Tap(Find(slot is EquipSlot ? Props.infoOnEquip : Props.infoOnBagAtEquipPanel, slot is EquipSlot ? "BtnToUpgradePnl" : "BtnToUpgradePnlBag"));
	}

	static void UpgradeBy(string button)
	{
		Tap(Find(Upgrade.pnlUpgrade.transform, button));
		Assert.True(EngineHost.RunUntil(() => !Upgrade.pnlUpgrading.activeSelf, 200));
	}

	[Fact]
	public void J8_UpgradeWornGearWithCopper()
	{
		StartMenu(1);
		GM.AddCopper(100);
		OpenUpgrade(Worn(EquipType.Weapon));
		Assert.Equal("100%", Upgrade.labSucceesRate.text);
		Assert.Equal("200", Upgrade.labCopperUpgrade.text);
		EquipUpgradeInfo row = Upgrade.tblStat.GetComponentInChildren<EquipUpgradeInfo>();
		Assert.Equal("5", row.labPrevious.text);
		Assert.Equal("10", row.labAfter.text);

		UpgradeBy("BtnUpgradeUseCopper");
		Assert.True(Upgrade.pnlSucceed.activeSelf);
		Assert.Equal(2, Level(Worn(EquipType.Weapon)));
		GM.LoadPlayerDate();
		Assert.Equal(2, GM.GetEquipped(EquipType.Weapon).level);
		Assert.Equal(0, GM.copperCount);
	}

	[Fact]
	public void J8_RollFailsOrSucceedsGoldNeverFailsShortOfMoneyAndTopLevel()
	{
		StartWithBag("equip_armor_01", 2, "equip_weapon_01", 10);
		GM.AddCopper(700);
		OpenUpgrade(Bag(0));
		Assert.Equal("95%", Upgrade.labSucceesRate.text);
		NextRoll(false, 95);
		UpgradeBy("BtnUpgradeUseCopper");
		Assert.True(Upgrade.pnlFail.activeSelf);
		Assert.False(Upgrade.pnlSucceed.activeSelf);
		Assert.Equal(2, Level(Bag(0)));
		Assert.Equal(400, GM.copperCount); // paid all the same
		Assert.Equal(1, AchievementCtrl.curAch.upgradeEquipFails);
		Assert.Equal(0, AchievementCtrl.curAch.upgradeEquipCount); // a failed roll is no upgrade

		OpenUpgrade(Bag(0));
		NextRoll(true, 95);
		UpgradeBy("BtnUpgradeUseCopper");
		Assert.True(Upgrade.pnlSucceed.activeSelf);
		Assert.Equal(3, Level(Bag(0)));
		Assert.Equal(0, GM.copperCount);

		// gold: no roll (the next one would fail); one upgrade counts once
		OpenUpgrade(Bag(0));
		NextRoll(false, 90);
		UpgradeBy("BtnUpgradeUseGlod");
		Assert.Equal(4, Level(Bag(0)));
		Assert.Equal(44, GM.goldCount);
		Assert.Equal(2, AchievementCtrl.curAch.upgradeEquipCount);

		// short of copper: the purchase tip, nothing paid or raised
		OpenUpgrade(Bag(0));
		Tap(Find(Upgrade.pnlUpgrade.transform, "BtnUpgradeUseCopper"));
		Assert.True(Props.pnlIapTip.activeSelf);
		Assert.False(Upgrade.pnlUpgrading.activeSelf);
		Assert.Equal(4, Level(Bag(0)));

		// level 10 is the top
		OpenUpgrade(Bag(1));
		Assert.True(Upgrade.pnlFull.activeSelf);
		Assert.False(Upgrade.pnlUpgrade.activeSelf);

		GM.LoadPlayerDate();
		Assert.Equal(new[] { 4, 10 }, GM.bagPropsLevelOrCount[..2]);
		Assert.Equal(0, GM.copperCount);
	}

	static void Buy(ShopSlot item)
	{
		Tap(item);
		Tap(Find(Props.infoOnStore, "BtnBuy"));
		Tap(Find(MenuScene.dialogBuy.transform, "BtnBuyYes"));
	}

	[Fact]
	public void J9_BuyWithCopperAndGoldSellForHalf()
	{
		StartMenu(1);
		GM.AddCopper(300);
		Tap(Top("BtnToStore"));
		// the newest unlocked level's gear, one piece a type
		Assert.Equal("equip_weapon_01", MenuScene.shopSlots[0].props.stat.strKey);
		Assert.Equal("equip_armor_01", MenuScene.shopSlots[1].props.stat.strKey);

		Buy(MenuScene.shopSlots[1]);
		Assert.Equal("300", Props.infoOnStore.cashParent.GetComponentInChildren<UILabel>().text);
		Assert.Equal(100, GM.copperCount);
		Assert.Equal("equip_armor_01", Bag(0).props.stat.strKey);
		Buy(MenuScene.shopSlots[2]); // priced in gold
		Assert.Equal(47, GM.goldCount);
		Assert.Equal(100, GM.copperCount);
		Assert.Equal("equip_bagua_01", Bag(1).props.stat.strKey);

		// sold from its info for half the coin price, or dropped on the shop
		Tap(Bag(0));
		Assert.Equal("150", Props.infoOnBagAtStorePanel.cashParent.GetComponentInChildren<UILabel>().text);
		Tap(Find(Props.infoOnBagAtStorePanel, "BtnSellProps"));
		Assert.False(MenuScene.panelInfo.activeSelf);
		Assert.Null(Bag(0).props);
		Assert.Equal(250, GM.copperCount);
		Drag(Bag(1), MenuScene.shopSlots[0]);
		Assert.Null(Bag(1).props);
		Assert.Equal(250, GM.copperCount); // no gold back

		GM.LoadPlayerDate();
		Assert.Equal(new[] { "", "" }, GM.bagPropsStrkey[..2]);
		Assert.Equal(250, GM.copperCount);
		Assert.Equal(47, GM.goldCount);
	}

	[Fact]
	public void J9_BagFullShortOfMoneyAndStoreOrEquipMode()
	{
		object[] potions = new object[30];
		for (int i = 0; i < 30; i += 2)
		{
			potions[i] = "potion_hp";
			potions[i + 1] = 1;
		}
		StartWithBag(potions);
		Assert.IsType<Goods>(Bag(14).props);
		GM.AddCopper(500);
		Tap(Top("BtnToStore"));
		Buy(MenuScene.shopSlots[1]);
		Assert.Equal("equip_armor_01", Bag(15).props.stat.strKey);
		// the dialog's yes again: the bag is full, nothing paid
		Tap(Find(MenuScene.dialogBuy.transform, "BtnBuyYes"));
		Assert.True(Props.pnlBagFull.activeSelf);
		Assert.Equal(300, GM.copperCount);
		Tap(MenuScene.shopSlots[1]);
		Tap(Find(Props.infoOnStore, "BtnBuy"));
		Assert.False(MenuScene.dialogBuy.activeSelf);

		// a potion dropped on the shop frees a slot; then a buy, and yes again short of copper
		Drag(Bag(0), MenuScene.shopSlots[0]);
		Assert.Equal(350, GM.copperCount);
		Buy(MenuScene.shopSlots[1]);
		Assert.Equal(50, GM.copperCount);
		Tap(Find(MenuScene.dialogBuy.transform, "BtnBuyYes"));
		Assert.True(Props.pnlIapTip.activeSelf);
		Assert.Equal(50, GM.copperCount);
		Tap(MenuScene.shopSlots[1]);
		Tap(Find(Props.infoOnStore, "BtnBuy"));
		Assert.False(MenuScene.dialogBuy.activeSelf);

		// a bag item's info: selling at the store, wearing at the worn-gear panel
		Tap(Bag(15));
		Assert.True(Props.infoOnBagAtStorePanel.gameObject.activeSelf);
		Tap(Top("BtnToEquip"));
		Tap(Bag(15));
		Assert.True(Props.infoOnBagAtEquipPanel.gameObject.activeSelf);
		Assert.False(Props.infoOnBagAtStorePanel.gameObject.activeSelf);
	}
}
