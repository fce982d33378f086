// The Menu scene as the host builds it from the game's classes, with blank art: every object the
// menu's jobs reach, named for GameObject.Find and wired as the scene holds them. The main panels
// sit side by side, active, so their controllers wake at load, until the first ToPanel brings one
// to the origin and hides the rest; popups and the top bar start hidden. Built under an inactive
// root that is activated last, so Awake and OnEnable see the fields set.
using System;
using System.Collections.Generic;
using UnityEngine;
using static Prefabs;

/// <summary>
/// Builds the menu's object tree. A VersionsManager is made outside the root. Then comes the
/// inactive UI root with its pixel camera and the object carrying MenuCtrl and the controllers
/// beside it, followed by one section per group of panels. Later sections depend on earlier ones:
/// BuildCommon reads the info panel, tower gallery and upgrade panels made before it, and
/// BuildFollowers reads the purchase panels that BuildShopPopups sets. Cross-links to the chapters
/// and panels come after every section. Static fields keep the handles, and Level, DifficultyButton
/// and GoButton find buttons in the finished tree.
/// </summary>
public static class MenuScene
{
	/// <summary>
	/// popups parents the hidden panels, and KMUITools makes its message boxes under it.
	/// </summary>
	public static GameObject uiRoot, popups;
	public static Camera uiCamera;
	public static MenuCtrl menuCtrl;
	public static IAPController iapController;
	public static KMUITools uiTools;
	public static SoundCtrl soundCtrl;
	public static UIPopupCtrl popupCtrl;
	public static DEVTEST devTest;
	public static WallCtrl wallCtrl;
	// main panels (MenuCtrl.panels), the top bar (commonPanel) and the popups
	public static GameObject panelSelectPlayer, panelMap, panelUpgrade, panelStore, panelEquip, panelAchievement;
	public static GameObject panelCommon, panelBag, panelInfo, panelDifficulty, panelIAP, panelLibao, panelWall, dialogSetSave, dialogBuy;
	// save slots: index 0 is slot 1
	public static BtnSelectPlayer[] slotButtons;
	public static BtnSetSave[] setSaveButtons;
	public static UILabel labCopper, labGold, labEXP;
	public static GUILabelCopper guiLabCopper;
	public static GUILabelEXP guiLabEXP;
	// the map: chapters[c - 1].smallLevel[n - 1] is level c-n
	public static BigLevel[] chapters;
	public static LevelSelectCtrl levelSelect;
	public static DifficultyCtrl difficultyCtrl;
	public static PlotCtrl plotCtrl;
	public static BtnSkipPlot btnSkipPlot;
	// hero and towers
	public static UpgradeCtrl upgradeCtrl;
	public static UnlockSkillCtrl unlockSkill;
	public static UITower[] towers;
	public static GameObject towerGallery;
	public static MenuTowerCamera towerCamera;
	public static MenuChar menuChar;
	// bag, worn gear, shop
	public static PropsCtrl propsCtrl;
	public static EquipCtrl equipCtrl;
	public static EquipUpgradeCtrl equipUpgrade;
	public static ShopSlot[] shopSlots;
	public static PropsSlot[] bagSlots;
	public static EquipSlot[] wornSlots; // Weapon, Armor, Helmet (Necklace type), Necklace (Bagua type), Boot, Ring (ANch type)
	public static LocalAchieveCtrl achieveCtrl;
	public static IAPMenuCtrl iapMenuCtrl;

	/// <summary>
	/// Both numbers are one-based. Level(2, 3) reads chapters[1].smallLevel[2], the button named
	/// Level_2_3; values outside 1..6 and 1..5 throw.
	/// </summary>
	public static BtnLevelSelect Level(int chapter, int n)
	{
		return chapters[chapter - 1].smallLevel[n - 1];
	}

	// The difficulty buttons and the go button live in the copy of the select-difficulty prefab
	// the plot adds to its table; null until it is shown.
	public static BtnDifficultySelect DifficultyButton(Difficulty d)
	{
		// GetComponentsInChildren skips inactive objects by default, so only buttons in an active
		// copy are found; the first one with a matching difficulty is returned.
		foreach (BtnDifficultySelect b in plotCtrl.table.GetComponentsInChildren<BtnDifficultySelect>())
			if (b.difficulty == d)
				return b;
		return null;
	}

	public static BtnGoToScene GoButton()
	{
		// The first active BtnGoToScene under the table, or null when there is none.
		return plotCtrl.table.GetComponentInChildren<BtnGoToScene>();
	}

	public static void Build()
	{
		// kept across loads: the first one stays, later copies remove themselves
		VersionsManager ver = new GameObject("VersionsManager").AddComponent<VersionsManager>();
		// Both atlases come from templates.
		ver.atlasCZ = Template<UIAtlas>("AtlasCZ");
		ver.atlasTVZ = Template<UIAtlas>("AtlasTVZ");

		uiRoot = new GameObject("UI Root");
		uiRoot.SetActive(false);
		uiRoot.layer = LayerMask.NameToLayer("GUI");
		// one unit is one pixel; the screen's middle is the origin; close enough to the widgets
		// for PropsInput's 5-unit ray (the slot under a held pointer becomes the current one)
		uiCamera = Add<Camera>("Camera", uiRoot);
		// One unit in front of the widgets, which sit at z = 0.
		uiCamera.transform.localPosition = new Vector3(0, 0, -1);
		uiCamera.orthographic = true;
		// The size is half the screen height in pixels. A screen 640 high gives 320, so the view
		// spans -320 to 320 units, one unit per pixel.
		uiCamera.orthographicSize = Screen.height / 2f;
		// The camera sees only the root's layer, GUI.
		uiCamera.cullingMask = 1 << uiRoot.layer;
		uiCamera.gameObject.AddComponent<UICamera>();
		// PropsInput sits on the camera's own object.
		uiCamera.gameObject.AddComponent<PropsInput>();

		GameObject ctrl = Go("MenuCtrl", uiRoot);
		menuCtrl = ctrl.AddComponent<MenuCtrl>();
		MenuDelegateCtrl del = ctrl.AddComponent<MenuDelegateCtrl>();
		uiTools = ctrl.AddComponent<KMUITools>();
		ctrl.AddComponent<KMADListener>();
		ctrl.AddComponent<KMEncrypt>(); // logs its encryption round trip at start
		devTest = ctrl.AddComponent<DEVTEST>();
		wallCtrl = ctrl.AddComponent<WallCtrl>();
		iapController = Add<IAPController>("IAPController", uiRoot); // the activity answers this object
		soundCtrl = Add<SoundCtrl>("SoundCtrl", uiRoot);
		soundCtrl.gameObject.AddComponent<AudioSource>();
		// SoundCtrl starts with an empty clip list.
		soundCtrl.audios = new AudioClip[0];
		popups = Go("Popups", uiRoot);
		popupCtrl = popups.AddComponent<UIPopupCtrl>();
		popupCtrl.pnlCashOut = Hidden("PanelCashOut", popups);
		// KMUITools places its message boxes under popups.
		uiTools.uiParentObj = popups;
		// The message box template's yes and no buttons send OnYes and OnNo to the box itself, and
		// each gets its own label.
		uiTools.msgBoxPrefab = Template<KMUIMessageBox>("MessageBox", b =>
		{
			Widgets(b);
			b.btnYes = Message("BtnYes", b.gameObject, b.gameObject, "OnYes");
			b.btnNo = Message("BtnNo", b.gameObject, b.gameObject, "OnNo");
			Label("Label", b.btnYes);
			Label("Label", b.btnNo);
		}).gameObject;

		BuildSelectPlayer();
		BuildMap();
		BuildUpgrade();
		BuildProps();
		BuildAchievement();
		// BuildCommon receives the delegate component from MenuCtrl's object and links it to
		// menuCtrl.
		BuildCommon(del);
		BuildShopPopups();
		// This runs after BuildMap, so every reset button receives the full chapter array.
		foreach (BtnSetSave b in setSaveButtons)
			b.allLevelParent = chapters;
		// DEVTEST is pointed at chapter 1 and at MenuCtrl.
		devTest.biglevel = chapters[0];
		devTest.menuCtrl = menuCtrl;

		menuCtrl.commonPanel = panelCommon;
		menuCtrl.startToPanel = panelMap;
		menuCtrl.AllBigLevels = chapters;
		menuCtrl.panels = new List<GameObject> { panelSelectPlayer, panelMap, panelUpgrade, panelStore, panelEquip, panelAchievement };
		// Panel 0, the slot selection, stays at the origin. Panel i moves to x = 2000 * i, so the
		// achievements, panel 5, sit at x = 10000.
		for (int i = 1; i < menuCtrl.panels.Count; i++)
			menuCtrl.panels[i].transform.localPosition = new Vector3(2000 * i, 0, 0);
		// showing the map, hero or achievements closes the bag and the item info
		foreach (GameObject p in new[] { panelMap, panelUpgrade, panelAchievement })
			p.AddComponent<RadioPanel>().panels = new[] { panelBag, panelInfo };
		// Followers come last because they read menuCtrl.panels and the purchase panels and dialog
		// set above.
		BuildFollowers();

		uiRoot.SetActive(true);
	}

	// Effects (blank) that follow the panels: the map's particles while the map shows and the IAP
	// panel does not, the background's while a main panel shows and no purchase popup does, the
	// bag's frame pieces with the bag.
	static void BuildFollowers()
	{
		FollowActive map = Add<FollowActive>("MapEffect", uiRoot);
		// Each follower's particles start hidden as its own child.
		map.target = Hidden("Particles", map.gameObject);
		map.enableTarget = panelMap;
		map.disableTarget = panelIAP;
		FollowsActive bg = Add<FollowsActive>("BackgroundEffect", uiRoot);
		bg.target = Hidden("Particles", bg.gameObject);
		bg.enableTargets = menuCtrl.panels.ToArray();
		bg.disableTargets = new[] { panelIAP, panelLibao, menuCtrl.iapPanelDialog };
		AutoActive frame = Add<AutoActive>("BagFrame", uiRoot);
		frame.target = panelBag;
		// The frame's top and bottom pieces start hidden under the follower that tracks the bag.
		Hidden("Top", frame.gameObject);
		Hidden("Bottom", frame.gameObject);
	}

	static void BuildSelectPlayer()
	{
		panelSelectPlayer = Go("PanelSelectPlayer", uiRoot);
		Add<VerSprite>("Logo", panelSelectPlayer, 0, 200);
		Button<KMButtonQuit>("BtnQuit", panelSelectPlayer, 0, -200);
		// This button loads the BattleTest scene that BattleScene registers.
		Button<UIBtnLoadScene>("BtnBattleTest", panelSelectPlayer, 200, -200).sceneName = "BattleTest";
		dialogSetSave = Hidden("DialogSetSave", popups);
		slotButtons = new BtnSelectPlayer[3];
		setSaveButtons = new BtnSetSave[3];
		// Three slots at x = -200, 0 and 200. Select buttons sit at y 50 and reset buttons at y
		// -50, and both carry one-based slot numbers.
		for (int i = 0; i < 3; i++)
		{
			slotButtons[i] = Button<BtnSelectPlayer>("BtnSelectPlayer" + (i + 1), panelSelectPlayer, 200 * i - 200, 50);
			slotButtons[i].slot = i + 1;
			setSaveButtons[i] = Button<BtnSetSave>("BtnSetSave" + (i + 1), panelSelectPlayer, 200 * i - 200, -50);
			setSaveButtons[i].slot = i + 1;
			// All three reset buttons share one confirmation dialog.
			setSaveButtons[i].dialog = dialogSetSave;
		}
		// the dialog's yes resets the slot its button selected (BtnSet reads the selected slot)
		GameObject yes = Message("BtnSet", dialogSetSave, setSaveButtons[0].gameObject, "BtnSet");
		// The same press also hides the dialog.
		Tween(yes, dialogSetSave, false);
	}

	static void BuildMap()
	{
		panelMap = Go("PanelMap", uiRoot);
		levelSelect = panelMap.AddComponent<LevelSelectCtrl>();
		panelDifficulty = Hidden("PanelDifficulty", popups);
		levelSelect.panelDifficulty = panelDifficulty;
		// The map's TweenDifficulty object holds the tween that shows the difficulty panel, and
		// LevelSelectCtrl keeps it.
		levelSelect.tweenEvent = Tween(Go("TweenDifficulty", panelMap), panelDifficulty, true);
		levelSelect.txtLevel = Label("LabLevel", panelDifficulty, 0, 280);

		// Chapter c sits at x = 150c - 525, from -375 for chapter 1 to 375 for chapter 6. Its
		// level n sits at y = 240 - 80n, from 160 down to -160.
		chapters = new BigLevel[6];
		for (int c = 1; c <= 6; c++)
		{
			BigLevel big = chapters[c - 1] = Add<BigLevel>("Chapter" + c, panelMap, 150 * c - 525, 0);
			big.smallLevel = new BtnLevelSelect[5];
			for (int n = 1; n <= 5; n++)
			{
				string id = c + "_" + n;
				GameObject b = Button("Level_" + id, big.gameObject, 0, 240 - 80 * n);
				b.AddComponent<UIFixMapButton>();
				Plot plot = b.AddComponent<Plot>();
				// Each level's story gets three avatars and three line keys: level 2_3 gets
				// Plot2_3_0, Plot2_3_1 and Plot2_3_2.
				plot.avatars.AddRange(new[] { AvatarSprite.Title, AvatarSprite.avatar_xiaodao, AvatarSprite.avatar_HuMei });
				plot.messages.AddRange(new[] { "Plot" + id + "_0", "Plot" + id + "_1", "Plot" + id + "_2" });
				BtnLevelSelect l = big.smallLevel[n - 1] = b.AddComponent<BtnLevelSelect>();
				// sceneName GameScene0c is one of the scene names BattleScene registers, so
				// chapter 2's levels load GameScene02.
				l.levelName = "InitLevel_" + id;
				l.sceneName = "GameScene0" + c;
				l.sprite = Add<UISprite>("Sprite", b);
				l.starsSpr = Add<UISprite>("Stars", b);
				// closed until BigLevel.Init opens it
				b.collider.enabled = l.sprite.enabled = l.starsSpr.enabled = false;
			}
		}

		difficultyCtrl = panelDifficulty.AddComponent<DifficultyCtrl>();
		// Both controllers sit on the difficulty panel, so the PlotClick message sent to the panel
		// reaches them.
		plotCtrl = panelDifficulty.AddComponent<PlotCtrl>();
		GameObject scroll = Go("ScrollPanel", panelDifficulty);
		// The story scrolls inside a 600 by 400 clip centred on the panel, whose top-left corner
		// is (-300, 200), where the table starts.
		scroll.AddComponent<UIPanel>().clipRange = new Vector4(0, 0, 600, 400);
		plotCtrl.mDrag = scroll.AddComponent<UIDraggablePanel>();
		plotCtrl.table = Add<UITable>("Table", scroll, -300, 200);
		plotCtrl.scrollBar = Add<UIScrollBar>("ScrollBar", panelDifficulty, 320, 0);
		plotCtrl.tipObj = Label("TipContinue", panelDifficulty, 0, -230).gameObject;
		plotCtrl.mesCharPre = Template<UIMessage>("MesChar", m => Widgets(m));
		plotCtrl.mesNPCPre = Template<UIMessage>("MesNPC", m => Widgets(m));
		plotCtrl.mesTitle = Template<UIMessage>("MesTitle", m => Widgets(m));
		// There are no tip templates.
		plotCtrl.tipPre = new GameObject[0];
		// The template lines up one button per Difficulty value at x = 100 * value. Every button
		// after the first gets a DifficultyLock naming the one before it, so the second value's
		// button locks on the first's.
		plotCtrl.selectDifficultyPre = Template("SelectDifficulty", p =>
		{
			p.AddComponent<UIPanel>();
			BtnDifficultySelect previous = null;
			foreach (Difficulty d in Enum.GetValues(typeof(Difficulty)))
			{
				BtnDifficultySelect b = Button<BtnDifficultySelect>(d.ToString(), p, 100 * (int)d, 0);
				b.difficulty = d;
				b.commonSpr = Add<UISprite>("Sprite", b.gameObject);
				if (previous != null)
				{
					DifficultyLock l = b.gameObject.AddComponent<DifficultyLock>();
					l.previous = previous;
				}
				previous = b;
			}
			Button<BtnGoToScene>("BtnGo", p, 0, -60);
		});
		// a tap on the story shows its next line
		Message("PlotClick", panelDifficulty, panelDifficulty, "ShowPlotByClickEvent", 0, -270);
		// skip hides with the story's continue prompt
		btnSkipPlot = Button<BtnSkipPlot>("BtnSkipPlot", plotCtrl.tipObj, 250, -40);
		Close(panelDifficulty, "BtnCloseDifficulty");
	}

	static void BuildUpgrade()
	{
		panelUpgrade = Go("PanelUpgrade", uiRoot);
		upgradeCtrl = panelUpgrade.AddComponent<UpgradeCtrl>();
		// The upgrade button sends BtnUpgrade to the panel, where UpgradeCtrl sits.
		upgradeCtrl.btnUpgrade = Message("BtnUpgrade", panelUpgrade, panelUpgrade, "BtnUpgrade", 300, -200);
		upgradeCtrl.labUpgrade = Label("Label", upgradeCtrl.btnUpgrade);
		Widgets(upgradeCtrl);
		upgradeCtrl.sliderParent = Go("Sliders", panelUpgrade, 200, 0);
		upgradeCtrl.detailParent = Go("Details", panelUpgrade, 200, -100);
		// Four templates: sliders and details, once for the hero and once for towers.
		upgradeCtrl.charSliderPre = Template<ValueDetailForChar>("CharSliders", v => Widgets(v));
		upgradeCtrl.charDetailPre = Template<DescDetailForChar>("CharDetail", v => Widgets(v));
		upgradeCtrl.towerSliderPre = Template<ValueDetailForTower>("TowerSliders", v => Widgets(v));
		upgradeCtrl.towerDetailPre = Template<DescDetailForTower>("TowerDetail", v => Widgets(v));
		upgradeCtrl.effectUpgrade = Template("EffectUpgrade");
		upgradeCtrl.charPrefab = Template("CharModel");
		upgradeCtrl.modelPos = Go("ModelPos", panelUpgrade, -100, 0);
		// A 200 by 300 hit area at the model position carries SpinWithMouse.
		upgradeCtrl.spiModelObj = Button("ModelSpin", panelUpgrade, -100, 0, 200, 300).AddComponent<SpinWithMouse>();
		Button<UICharIcon>("BtnCharIcon", panelUpgrade, -420, 200);

		unlockSkill = Add<UnlockSkillCtrl>("Towers", panelUpgrade, -420, 130);
		towers = new UITower[10];
		UILockTower[] locks = new UILockTower[10];
		UITower[] galleryPre = new UITower[10];
		for (int i = 0; i < 10; i++)
		{
			string key = "T" + (i + 1).ToString("0000");
			GameObject model = Template("Model_" + key);
			// Two columns 70 apart and rows 50 apart going down. i = 7 (T0008) sits at (70, -150).
			towers[i] = Button<UITower>("Tower_" + key, unlockSkill.gameObject, 70 * (i % 2), -50 * (i / 2));
			towers[i].towerStrKey = key;
			towers[i].modelPrefab = model;
			// Each tower button has a Lock child with one lock sprite, which points back to its
			// button.
			locks[i] = Add<UILockTower>("Lock", towers[i].gameObject);
			locks[i].parent = towers[i];
			locks[i].childs = new List<UISprite> { Add<UISprite>("lock", locks[i].gameObject) };
			// key and model are declared inside the loop, so each gallery template captures its
			// own pair.
			galleryPre[i] = Template<UITower>("UITower_" + key, t =>
			{
				t.towerStrKey = key;
				t.modelPrefab = model;
				t.gameObject.AddComponent<BoxCollider>();
				t.gameObject.AddComponent<UIDragCamera>();
				Add<UISprite>("Icon", t.gameObject);
			});
		}
		unlockSkill.lockTowers = locks;

		// the 3D tower gallery, opened from the panel: its camera looks at the first of the
		// unlocked towers it lines up
		towerGallery = Hidden("TowerGallery", popups, 0, -2000);
		// The gallery starts hidden 2000 units below the panels, and this button shows it.
		Tween(Button("BtnTowerGallery", panelUpgrade, -300, -200), towerGallery, true);
		GameObject cam = Go("TowerCamera", towerGallery);
		// The gallery camera starts at (0.5, -0.5, -2) within the gallery.
		cam.transform.localPosition = new Vector3(0.5f, -0.5f, -2);
		cam.AddComponent<Camera>();
		cam.AddComponent<UIDraggableCamera>();
		towerCamera = cam.AddComponent<MenuTowerCamera>();
		towerCamera.uiTowerTable = Add<UITable>("TowerTable", towerGallery);
		// NGUI's UITable treats 0 columns as no limit, so the towers stay in a single row.
		towerCamera.uiTowerTable.columns = 0;
		Widgets(towerCamera);
		towerCamera.uiTowerPre = galleryPre;
		towerCamera.button = Button<BtnUpgradeTower>("BtnUpgradeTower", towerGallery, 0, -3);
		// The upgrade button and the gallery camera hold references to each other.
		towerCamera.button.ctrl = towerCamera;
	}

	static T Slot<T>(string name, GameObject parent, float x, float y) where T : PropsSlot
	{
		// An 80 by 80 button carrying a slot component of type T.
		return Button(name, parent, x, y, 80, 80).AddComponent<T>();
	}

	static void BuildProps()
	{
		panelStore = Go("PanelStore", uiRoot);
		shopSlots = new ShopSlot[6];
		// Six shop slots 90 apart, from x = -250 to 200, all at y 230.
		for (int i = 0; i < 6; i++)
			shopSlots[i] = Slot<ShopSlot>("ShopSlot" + i, panelStore, 90 * i - 250, 230);

		panelEquip = Go("PanelEquip", uiRoot);
		equipCtrl = panelEquip.AddComponent<EquipCtrl>();
		EquipType[] types = { EquipType.Weapon, EquipType.Armor, EquipType.Necklace, EquipType.Bagua, EquipType.Boot, EquipType.ANch };
		string[] names = { "Weapon", "Armor", "Helmet", "Necklace", "Boot", "Ring" };
		wornSlots = new EquipSlot[6];
		for (int i = 0; i < 6; i++)
		{
			wornSlots[i] = Slot<EquipSlot>("Equip" + names[i], panelEquip, -420, 200 - 80 * i);
			wornSlots[i].eType = types[i];
		}
		// EquipCtrl gets the six slots in the same order as the arrays above.
		equipCtrl.charWeapon = wornSlots[0];
		equipCtrl.charArmor = wornSlots[1];
		equipCtrl.charHelmet = wornSlots[2];
		equipCtrl.charNecklace = wornSlots[3];
		equipCtrl.charBoot = wornSlots[4];
		equipCtrl.charRing = wornSlots[5];
		menuChar = Widgets(Add<MenuChar>("CharInfo", panelEquip, -250, 100));
		menuChar.slotWeapon = wornSlots[0];
		menuChar.weaponPos = Go("WeaponPos", menuChar.gameObject);
		// Only one weapon template, equip_weapon_01.
		menuChar.weaponsPre = new[] { Template("equip_weapon_01") };
		Button<BtnUpgradeChar>("BtnUpgradeChar", panelEquip, -250, 0).ctrl = menuChar;

		equipUpgrade = Add<EquipUpgradeCtrl>("EquipUpgrade", panelEquip, -150, -100);
		GameObject eu = equipUpgrade.gameObject;
		equipUpgrade.pnlUpgrade = Hidden("PanelEquipUpgrade", eu);
		equipUpgrade.pnlUpgrading = Hidden("PanelUpgrading", eu);
		equipUpgrade.pnlSucceed = Hidden("PanelSucceed", eu);
		equipUpgrade.pnlFail = Hidden("PanelFail", eu);
		equipUpgrade.pnlFull = Hidden("PanelFull", eu);
		equipUpgrade.sliUpgrading = Add<UISlider>("Slider", equipUpgrade.pnlUpgrading);
		Widgets(equipUpgrade, equipUpgrade.pnlUpgrade);
		Button<BtnUpgradeUseCopper>("BtnUpgradeUseCopper", equipUpgrade.pnlUpgrade, -50, -60);
		Button<BtnUpgradeUseGlod>("BtnUpgradeUseGlod", equipUpgrade.pnlUpgrade, 50, -60);
		// Each EquipUpgradeInfo field gets a template named Upgrade plus the field name.
		foreach (var f in typeof(EquipUpgradeCtrl).GetFields())
			if (f.FieldType == typeof(EquipUpgradeInfo))
				f.SetValue(equipUpgrade, Template<EquipUpgradeInfo>("Upgrade" + f.Name, v => Widgets(v)));

		// the bag shows with the shop and with the worn gear
		panelBag = Hidden("PanelBag", uiRoot);
		// Sixteen bag slots.
		bagSlots = new PropsSlot[16];
		for (int i = 0; i < 16; i++)
		{
			// A four-by-four grid: i = 5 lands on row 1, column 1, at (190, 30), and index records
			// its position from 0 to 15.
			bagSlots[i] = Slot<PropsSlot>("BagSlot" + i, panelBag, 100 + 90 * (i % 4), 120 - 90 * (i / 4));
			bagSlots[i].index = i;
		}

		propsCtrl = Add<PropsCtrl>("PropsCtrl", uiRoot);
		equipUpgrade.propsCtrl = propsCtrl;
		propsCtrl.propsAtlasPrefab = Template<UIAtlas>("PropsAtlas");
		// The controller's lists are new lists in the same order as the arrays.
		propsCtrl.allShopSlot = new List<ShopSlot>(shopSlots);
		propsCtrl.allCharSlot = new List<PropsSlot>(bagSlots);
		propsCtrl.selectSprPre = Template<UISprite>("SelectFrame");
		propsCtrl.buyCopperPre = Template("BuyCopper", p => Label("Label", p));
		propsCtrl.buyGoldPre = Template("BuyGold", p => Label("Label", p));
		propsCtrl.sellCopperPre = Template("SellCopper", p => Label("Label", p));
		// Each LabelInGroup field gets a group template named after the field.
		foreach (var f in typeof(PropsCtrl).GetFields())
			if (f.FieldType == typeof(LabelInGroup))
				f.SetValue(propsCtrl, Group(f.Name));

		// the item info panel: one child shown at a time
		panelInfo = propsCtrl.infoPanel = Hidden("PanelInfo", uiRoot, -150, -220);
		// Four info views: the store item (buy, with a price), the worn item (sell), the bag from
		// the equip panel (sell) and the bag from the store (sell, with a price).
		propsCtrl.infoOnStore = Info("InfoOnStore", PropsInfo.InfoType.buy, true);
		propsCtrl.infoOnEquip = Info("InfoOnEquip", PropsInfo.InfoType.sell, false);
		propsCtrl.infoOnBagAtEquipPanel = Info("InfoOnBagAtEquip", PropsInfo.InfoType.sell, false);
		propsCtrl.infoOnBagAtStorePanel = Info("InfoOnBagAtStore", PropsInfo.InfoType.sell, true);
		propsCtrl.pnlBuySucceed = Go("PanelBuySucceed", panelInfo);
		propsCtrl.pnlIapTip = Go("PanelIapTip", panelInfo);
		propsCtrl.pnlBagFull = Go("PanelBagFull", panelInfo);
		// The buy dialog lives inside the info panel, and BtnBuy opens it.
		dialogBuy = Hidden("DialogBuy", panelInfo);
		Button<BtnBuyYes>("BtnBuyYes", dialogBuy);
		Button<BtnBuy>("BtnBuy", propsCtrl.infoOnStore.gameObject, 0, -40).selectPanle = dialogBuy;
		// Selling also hides the info panel.
		Tween(Button<BtnSellProps>("BtnSellProps", propsCtrl.infoOnBagAtStorePanel.gameObject, 0, -40).gameObject, panelInfo, false);
		Button<BtnGetOffEquip>("BtnGetOffEquip", propsCtrl.infoOnEquip.gameObject, 0, -40);
		// Both to-upgrade buttons, one for worn gear and one for the bag, send BtnToUpgradePnl to
		// the EquipUpgrade object.
		Message("BtnToUpgradePnl", propsCtrl.infoOnEquip.gameObject, eu, "BtnToUpgradePnl", 70, -40);
		Button<BtnPutOnEquip>("BtnPutOnEquip", propsCtrl.infoOnBagAtEquipPanel.gameObject, 0, -40);
		Message("BtnToUpgradePnlBag", propsCtrl.infoOnBagAtEquipPanel.gameObject, eu, "BtnToUpgradePnl", 70, -40);
	}

	static LabelInGroup Group(string name)
	{
		// Each group template carries a Label child as its labTarget.
		return Template<LabelInGroup>(name, g => g.labTarget = Label("Label", g.gameObject));
	}

	static PropsInfo Info(string name, PropsInfo.InfoType type, bool price)
	{
		PropsInfo info = Add<PropsInfo>(name, panelInfo);
		info.infoType = type;
		// Only the views that show a price get a Cash child.
		if (price)
			info.cashParent = Go("Cash", info.gameObject);
		return Widgets(info);
	}

	static void BuildAchievement()
	{
		panelAchievement = Go("PanelAchievement", uiRoot);
		achieveCtrl = panelAchievement.AddComponent<LocalAchieveCtrl>();
		achieveCtrl.tblAchievement = Add<UITable>("TblAchievement", panelAchievement, -300, 250);
		achieveCtrl.grpCopperPre = Group("AwardCopper");
		achieveCtrl.grpGoldPre = Group("AwardGold");
		achieveCtrl.grpEXPPre = Group("AwardEXP");
		achieveCtrl.achPre = Template<UIAchievement>("UIAchievement", a =>
		{
			// Each achievement row's button sends BtnGet to the row itself and shows its text
			// through a LabelInGroup.
			GameObject get = Message("BtnGetAward", a.gameObject, a.gameObject, "BtnGet", 200, 0);
			a.btnGetAward = get.AddComponent<LabelInGroup>();
			a.btnGetAward.labTarget = Label("Label", get);
			Widgets(a);
		});
		Button<BtnShowAchievementByGameCenter>("BtnShowAchievementByGameCenter", panelAchievement, 350, 250);
		Button<BtnRefreshGameCenterAch>("BtnRefreshGameCenterAch", panelAchievement, 350, 200);
	}

	// The top bar: the currencies and the buttons that go from panel to panel.
	static void BuildCommon(MenuDelegateCtrl del)
	{
		panelCommon = Hidden("PanelCommon", uiRoot);
		labCopper = Label("LabCopper", panelCommon, -300, 300);
		labGold = Label("LabGold", panelCommon, -150, 300);
		labEXP = Label("LabEXP", panelCommon, 0, 300);
		// All three currency labels start at "0".
		labCopper.text = labGold.text = labEXP.text = "0";
		del.ctrl = menuCtrl;
		// The delegate gets one label component per currency.
		del.labsCopper = new[] { labCopper.gameObject.AddComponent<UILabCopper>() };
		del.labsGold = new[] { labGold.gameObject.AddComponent<UILabGold>() };
		del.labsEXP = new[] { labEXP.gameObject.AddComponent<UILabEXP>() };
		guiLabCopper = Add<GUILabelCopper>("GUILabCopper", panelCommon, -300, 270);
		guiLabCopper.txt = guiLabCopper.gameObject.AddComponent<UILabel>();
		guiLabEXP = Add<GUILabelEXP>("GUILabEXP", panelCommon, 0, 270);
		guiLabEXP.txt = guiLabEXP.gameObject.AddComponent<UILabel>();
		guiLabCopper.txt.text = guiLabEXP.txt.text = "0";

		GameObject[] to = { panelMap, panelUpgrade, panelStore, panelEquip, panelAchievement };
		string[] names = { "BtnToMap", "BtnToUpgrade", "BtnToStore", "BtnToEquip", "BtnToAchievement" };
		for (int i = 0; i < to.Length; i++)
		{
			// Five buttons 70 apart, from x = -440 to -160, all at y -290; each also hides the
			// item info and the tower gallery.
			BtnGoToPanel b = Button<BtnGoToPanel>(names[i], panelCommon, 70 * i - 440, -290);
			b.toPanel = to[i];
			b.hideLowPanel.AddRange(new[] { panelInfo, towerGallery });
		}
		// showing the worn gear also shows the upgrade popups under it: they go again
		BtnGoToPanel toEquip = panelCommon.transform.Find("BtnToEquip").GetComponent<BtnGoToPanel>();
		// The equip button, found by name, is the one the loop made at index 3. It also hides each
		// direct child of the EquipUpgrade object, such as the panels made in BuildProps.
		foreach (Transform t in equipUpgrade.transform)
			toEquip.hideLowPanel.Add(t.gameObject);
		GameObject store = panelCommon.transform.Find("BtnToStore").gameObject;
		GameObject equip = toEquip.gameObject;
		store.AddComponent<BtnStoreEvent>();
		equip.AddComponent<BtnEquipEvent>();
		// The store and equip buttons also show the bag.
		Tween(store, panelBag, true);
		Tween(equip, panelBag, true);

		GameObject ctrl = menuCtrl.gameObject;
		// Back sends ToBackHistoryPanel to MenuCtrl's object and also carries KMButtonBack.
		Message("BtnBack", panelCommon, ctrl, "ToBackHistoryPanel", 420, -290).AddComponent<KMButtonBack>();
		// The top-right row calls MenuCtrl's purchase, offer and more-games handlers by name.
		Message("BtnIAP", panelCommon, ctrl, "ShowIAPMainPanel", 420, 300);
		Message("BtnLibao", panelCommon, ctrl, "showlibao", 350, 300);
		Message("BtnRemoveAD", panelCommon, ctrl, "RemoveAD", 280, 300);
		Message("BtnMoreGames", panelCommon, ctrl, "ShowChartboostMoreGames", 210, 300);
		Message("BtnGameMore", panelCommon, ctrl, "gameMore", 140, 300);
		Button<BtnToWallPanel>("BtnToWall", panelCommon, 70, 300);
	}

	// A popup's close button: a tap or Escape hides it and ends the popup state.
	static void Close(GameObject popup, string name = "BtnClose")
	{
		// The close button sits at (280, 280) within the popup.
		GameObject close = Button(name, popup, 280, 280);
		close.AddComponent<KMButtonBack>().isClosePopup = true;
		Tween(close, popup, false);
	}

	// Purchases, the libao offer and the offer wall.
	static void BuildShopPopups()
	{
		GameObject ctrl = menuCtrl.gameObject;
		panelIAP = Hidden("PanelIAP", popups);
		iapMenuCtrl = panelIAP.AddComponent<IAPMenuCtrl>();
		iapMenuCtrl.objParent = Add<UITable>("TblIAP", panelIAP);
		iapMenuCtrl.ios_objs = new GameObject[0];
		iapMenuCtrl.android_objs = new GameObject[0];
		// One button per IAPItemEnum value, named BtnIAP_ plus the value.
		foreach (IAPItemEnum e in Enum.GetValues(typeof(IAPItemEnum)))
			Button<IAPItemButton>("BtnIAP_" + e, iapMenuCtrl.objParent.gameObject).iapItem = e;
		// Looked up by the name the loop gave the Gold1 value's button.
		iapMenuCtrl.btn_iap_1Golds = iapMenuCtrl.objParent.transform.Find("BtnIAP_Gold1").gameObject;
		Message("BtnFewCoppers", panelIAP, ctrl, "ShowConvertGoldsToFewCoppersWin", 300, -200);
		Message("BtnSomeCoppers", panelIAP, ctrl, "ShowConvertGoldsToSomeCoppersWin", 300, -250);
		panelLibao = Hidden("PanelLibao", popups);
		Message("BtnBuyLibao", panelLibao, ctrl, "BuyLibao");
		menuCtrl.iapPanelMain = panelIAP;
		GameObject dialog = menuCtrl.iapPanelDialog = Hidden("PanelIAPDialog", popups);
		menuCtrl.iaplibaoPanelDialog = panelLibao;
		// ShowIAPDialog's contents by id: 1 done, 2 failed
		menuCtrl.iapDialogContents = new[] { Go("Waiting", dialog), Go("Succeed", dialog), Go("Failed", dialog) };
		// Each of the three purchase popups gets a close button.
		foreach (GameObject p in new[] { panelIAP, panelLibao, dialog })
			Close(p);

		panelWall = wallCtrl.pnlWall = Hidden("PanelWall", popups);
		wallCtrl.labScore = Label("LabScore", panelWall, 0, 100);
		wallCtrl.labRedeemGold = Label("LabRedeemGold", panelWall, -100, -120);
		wallCtrl.labRedeemEXP = Label("LabRedeemEXP", panelWall, 100, -120);
		// The wall shares the IAP table.
		wallCtrl.iapTable = iapMenuCtrl.objParent;
		Button<BtnShowYouMiWall>("BtnShowYouMiWall", panelWall, 0, -100);
		// The redeem buttons send to MenuCtrl's object, which also carries WallCtrl.
		Message("BtnRedeemGold", panelWall, ctrl, "BtnRedeemGold", -100, -150);
		Message("BtnRedeemEXP", panelWall, ctrl, "BtnRedeemEXP", 100, -150);
	}
}
