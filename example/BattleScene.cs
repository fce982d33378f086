// The battle scenes as the host builds them from the game's classes, with blank art: the chapter
// scenes "GameScene01".."GameScene06" (GameCtrl, the level flow and the chapter's _Level_c_n
// objects) and the battle test scene "BattleTest" (BattleCtrl). Controllers are exposed as static
// fields; other objects are named for GameObject.Find (widgets after the field that holds them).
// World prefabs are made per build (EngineHost.Prefab), one for every EnemyStrKey, boss and tower.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using static Prefabs;

/// <summary>
/// Registers a builder with EngineHost for each of the six chapter scenes and for the battle test.
/// Each builder calls Core to make the shared world and interface, then adds what only that scene
/// needs: the chapter's level objects handed to the flow controller, or the test's ground, prologue
/// and BattleCtrl. Core runs in a fixed order. Attribute assets come before GameCtrl, and EnemyCtrl
/// exists before the enemy prefabs that fill its lists. The interface comes last, because Gui reads
/// the flow's ActionBase and wires panels to controllers set up earlier in the same pass.
/// </summary>
public static class BattleScene
{
	/// <summary>
	/// sceneRoot parents the world controllers, the hero and the levels. uiRoot is only set at the
	/// end of Core, inside Gui, which is why BuildBattleTest can parent BattleCtrl under it
	/// afterwards.
	/// </summary>
	public static GameObject sceneRoot, uiRoot;
	public static Char hero;
	public static GameCtrl gameCtrl;
	public static GameFlowController flow;
	public static ActionBase action;
	public static EnemyCtrl enemyCtrl;
	public static TowerCtrl towerCtrl;
	public static NPCCtrl npcCtrl;
	public static LootCtrl lootCtrl;
	public static GUICtrl guiCtrl;
	public static GUISelectTowerCtrl selectTowerCtrl;
	public static GUIRecoverCtrl recoverCtrl;
	public static GUIPopupCtrl popupCtrl;
	public static LevelLootCtrl levelLootCtrl;
	public static ScoreCtrl scoreCtrl;
	public static TipCtrl tipCtrl;
	public static BattleCtrl battleCtrl;
	public static Camera mainCamera;

	/// <summary>
	/// Enemy, tower, projectile and level classes are named by strings; those names are resolved
	/// against this assembly and added through AddComponent(Type).
	/// </summary>
	static readonly Assembly game = typeof(GameCtrl).Assembly;

	public static void Register()
	{
		for (int c = 1; c <= 6; c++)
		{
			// A copy made for each pass of the loop: without it the lambdas would share the one
			// loop variable and every scene would build chapter 7 once the loop had ended.
			int chapter = c;
			EngineHost.RegisterScene("GameScene0" + c, () => Build(chapter));
		}
		EngineHost.RegisterScene("BattleTest", BuildBattleTest);
	}

	public static void Build(int chapter)
	{
		Core(Vector3.zero, true);
		List<GameObject> levels = new List<GameObject>();
		// Chapter 1 has a level 0, so it gets levels 1_0 to 1_5 (six of them); chapter 3 gets 3_1
		// to 3_5 (five).
		for (int n = chapter == 1 ? 0 : 1; n <= 5; n++)
		{
			levels.Add(Level(chapter + "_" + n));
		}
		// flow exists here because Build passes flowing = true to Core; the array keeps the order
		// in which the levels were made.
		flow.levels = levels.ToArray();
	}

	/// <summary>BattleCtrl: prologue pages typed and clicked through, the picture fades, then the
	/// data/battleTest enemies come at the origin; the hero stands ready a little way off.</summary>
	public static void BuildBattleTest()
	{
		// With flowing false, no ActionBase or GameFlowController is added. The hero at (0, 0, -4)
		// puts the camera at (0, 10, -11).
		Core(new Vector3(0, 0, -4), false);
		// Set on the GameCtrl that Core has already added.
		gameCtrl.isBattle = true;
		// Chapter scenes get their ground from each level object; the test scene has no levels, so
		// one ground goes straight under sceneRoot.
		Ground(Go("Ground", sceneRoot));
		GameObject pro = Pre("Prologue", "GUI");
		// The collider gives NGUI's UICamera something to hit, so clicks on the prologue reach it.
		pro.AddComponent<BoxCollider>();
		Label("Label", pro);
		Go("Picture", pro).AddComponent<UIFilledSprite>();
		battleCtrl = Go("BattleCtrl", uiRoot).AddComponent<BattleCtrl>();
		// BattleCtrl gets the prologue object itself, plus two page keys that are shown in list
		// order.
		battleCtrl.prologuePre = pro;
		battleCtrl.txtPrologue.AddRange(new[] { "prologue01", "prologue02" });
	}

	// ---------------------------------------------------------------- what every battle holds
	static void Core(Vector3 heroPos, bool flowing)
	{
		LayerMaskCtrl.Init();
		sceneRoot = Go("SceneRoot", null);
		sceneRoot.AddComponent<SceneRoot>();
		Go("EffectCtrl", null).AddComponent<EffectCtrl>();
		Go("ProjectileCtrl", null).AddComponent<ProjectileCtrl>();
		Go("KMADListener", null).AddComponent<KMADListener>(); // the ads' listener (KMADManager.InitAD)
		GameObject sound = Go("SoundCtrl", null);
		sound.AddComponent<AudioSource>();
		// SoundCtrl gets a single blank clip, with its AudioSource on the same object.
		sound.AddComponent<SoundCtrl>().audios = Clips("Tower_Create02");
		Assets();

		gameCtrl = Go("GameCtrl", null).AddComponent<GameCtrl>();
		// The arrow prefab's visible part is a child, ArrowObj, which carries the MeshRenderer.
		gameCtrl.arrowPre = Pre("Arrow").AddComponent<Arrow>();
		gameCtrl.arrowPre.arrowObj = Go("ArrowObj", gameCtrl.arrowPre.gameObject);
		gameCtrl.arrowPre.arrowObj.AddComponent<MeshRenderer>();
		// Only the chapter scenes get the level flow. Its ActionBase is also what Gui later wires
		// the dialog, tutorial and unlock buttons to.
		if (flowing)
		{
			action = gameCtrl.gameObject.AddComponent<ActionBase>();
			flow = gameCtrl.gameObject.AddComponent<GameFlowController>();
		}

		// The camera sits 10 up and 7 behind the hero. The test hero at (0, 0, -4) gives (0, 10,
		// -11), and the chapter origin gives (0, 10, -7); LookAt then tilts it down at the hero.
		GameObject cam = Go("Main Camera", null, heroPos.x, 10, heroPos.z - 7);
		// Camera.main finds the camera by this tag.
		cam.tag = "MainCamera";
		mainCamera = cam.AddComponent<Camera>();
		cam.AddComponent<FollowCamera>();
		cam.transform.LookAt(heroPos);

		// HUDCtrl and its templates exist before the hero and enemies, which carry HUD components,
		// are made.
		Hud();
		Hero(heroPos);
		// EnemyCtrl must exist before the loop below, because Enemy adds each prefab to its
		// allEnemyPre or allBossPre list.
		enemyCtrl = Go("EnemyCtrl", sceneRoot).AddComponent<EnemyCtrl>();
		// One prefab is made for each EnemyStrKey name, bosses included.
		foreach (string key in Enum.GetNames(typeof(EnemyStrKey)))
		{
			Enemy(key);
		}
		npcCtrl = Go("NPCCtrl", sceneRoot).AddComponent<NPCCtrl>();
		// NPCCtrl starts with an empty list of live NPCs and two NPC prefabs.
		npcCtrl.allNPC = new List<NPC>();
		npcCtrl.NPCPre = new[] { Npc("HuMei"), Npc("Farmer") };
		lootCtrl = Go("LootCtrl", sceneRoot).AddComponent<LootCtrl>();
		GameObject copper = Pre("Copper", "Loot");
		copper.AddComponent<SphereCollider>();
		copper.AddComponent<AudioSource>();
		lootCtrl.copperPrefab = copper.AddComponent<Copper>();
		// The copper's idle clip is kept on its Copper component.
		lootCtrl.copperPrefab.anim = Anim(copper, "idle");
		GameObject key0 = Pre("BoxKey", "Loot");
		key0.AddComponent<SphereCollider>();
		lootCtrl.boxKeyPrefab = key0.AddComponent<BoxKey>();
		// Gui has to run after everything else, since it checks action and hangs panels on
		// controllers made within it.
		Towers();
		Gui();
	}

	static void Assets()
	{
		// One object holds AttributeAssets and the per-attribute components; each gets a prefab
		// named after that component.
		GameObject g = Go("AttributeAssets", null);
		g.AddComponent<AttributeAssets>();
		g.AddComponent<AssFire>().fireAssetsPre = Pre("AssFire");
		g.AddComponent<AssIce>().iceAssetsPre = Pre("AssIce");
		g.AddComponent<AssPoison>().poiAssetsPre = Pre("AssPoison");
		g.AddComponent<AssQuicke>().quiAssetsPre = Pre("AssQuicke");
		g.AddComponent<AssVertigo>().verAssetsPre = Pre("AssVertigo");
		g.AddComponent<AssRecover>().recoverPrefab = Pre("AssRecover");
		g.AddComponent<AssChaos>().chaosAssetsPre = Pre("AssChaos");
		g.AddComponent<AssBossATKTip>().assBossAttackPointPre = Pre("AssBossAttackPoint");
		// The electrical prefab is made first so that its SmallElectric child exists before
		// AssElectrical receives it.
		GameObject ele = Pre("AssElectrical");
		Go("SmallElectric", ele).AddComponent<SmallElectric>();
		g.AddComponent<AssElectrical>().eleAssetsPre = ele;
	}

	static void Hud()
	{
		Go("HUDRoot", null).AddComponent<HUDRoot>();
		// HUDCtrl holds the templates a character's HUD is made from: a follow anchor with a grid,
		// a name label, floating text, three bars and a speech label.
		HUDCtrl h = Go("HUDCtrl", null).AddComponent<HUDCtrl>();
		h.followCharPre = Pre("FollowChar").AddComponent<FollowChar>();
		h.followCharPre.grid = Go("Grid", h.followCharPre.gameObject).AddComponent<UIGrid>();
		h.txtNamePre = Pre("TxtName");
		Label("Label", h.txtNamePre);
		h.txtHUDPre = Pre("TxtHUD").AddComponent<HUDParent>();
		h.txtHUDPre.mText = h.txtHUDPre.gameObject.AddComponent<HUDText>();
		h.HPBarPre = Pre("HPBar");
		h.TTLBarPre = Pre("TTLBar");
		h.MPBarPre = Pre("MPBar");
		foreach (GameObject bar in new[] { h.HPBarPre, h.TTLBarPre, h.MPBarPre })
		{
			bar.AddComponent<UISlider>();
		}
		h.speakPre = Pre("Speak");
		Label("Label", h.speakPre);
	}

	static void Hero(Vector3 pos)
	{
		GameObject g = Go("HeroChar", sceneRoot, pos.x, pos.y, pos.z, "Player");
		// A CharacterController has a default height of 2, so a centre of (0, 1, 0) puts the
		// bottom of its capsule at the pivot.
		g.AddComponent<CharacterController>().center = Vector3.up;
		g.AddComponent<AudioSource>();
		Anim(g, "idle", "walk", "run", "attack01", "attack02", "attack03", "attack04", "attack05",
			"attack06", "attack07", "underAttack", "dead", "reborn", "skill01", "jump");
		g.AddComponent<CharAnim>();
		Go("HUDPos", g, 0, 2, 0);
		CharCtrl ctrl = g.AddComponent<CharCtrl>();
		ctrl.effRevivePre = Pre("EffectRevive");
		List<GameObject> weapons = new List<GameObject>();
		// Each data/equip row whose key contains "weapon" gets a prefab. A row is skipped when a
		// prefab of that name is already listed, so a repeated key yields one prefab.
		foreach (StatEquip e in ReadFileTool.AddressToClasses<StatEquip>("data/equip"))
		{
			if (e.strKey.Contains("weapon") && weapons.Find(w => w.name == e.strKey) == null)
			{
				// the swing's reach is the trail's distance from the weapon plus its height
				GameObject w = Pre(e.strKey);
				w.AddComponent<CharWeapon>();
				// The trail sits 0.5 up with a height of 0.8, giving a reach of 0.5 + 0.8 = 1.3
				// units.
				Go("Trail", w, 0, 0.5f, 0).AddComponent<WeaponTrail>().height = 0.8f;
				weapons.Add(w);
			}
		}
		// The weapon prefabs reach CharCtrl in the order of the data file.
		ctrl.weaponsPre = weapons.ToArray();
		hero = g.AddComponent<Char>();
		// WeaponPoint sits at (0.3, 1, 0.3), to the right of, above and ahead of the pivot.
		hero.weaponPoint = Go("WeaponPoint", g, 0.3f, 1, 0.3f);
		hero.cExplosion = Go("Explosion", g, 0, 1, 0).AddComponent<CharExplosion>();
		hero.cExplosion.effectHit = Pre("EffectHit");
		hero.effectUnderAttack = Pre("EffectUnderAttack");
		hero.weaponArcPrefab = Pre("WeaponArc");
		hero.weaponArcPrefab.AddComponent<WeaponArc>();
		hero.audioAttack = Clips("attack01", "attack02");
		g.AddComponent<CharHUD>().charName = "xiaodao";
		g.AddComponent<LootEvent>();
	}

	// ---------------------------------------------------------------- enemies and bosses
	// class of a key when not "Enemy" + key (bosses: the key itself)
	static readonly Dictionary<string, string> enemyClass = new Dictionary<string, string> {
		{ "ZombieFog", "EnemyFogZombie" }, { "ZombieFog02", "EnemyFogZombie02" }, { "TreeMonsterBagua", "EnemyBaguaTreeMonster" } };
	// projectile fields of a kind: field=class
	static readonly Dictionary<string, string> enemyProj = new Dictionary<string, string> {
		{ "ZombieFog", "projectilePre=ProjectileZombieFog" }, { "ZombieFog02", "projectilePre=ProjectileZombieFog" },
		{ "ArmyNormal", "projectilePre=ProjectileArmyNormal" }, { "ArmyNormal02", "projectilePre=ProjectileArmyNormal" },
		{ "ZombieGeneral", "projectilePre=ProjectileZombieGeneral" }, { "ZombieStrong", "projectilePre=ProjectileEnemy" },
		{ "BossZombieStrong", "projectilePre=ProjectileEnemy" }, { "BossWestMan", "projectilePre=ProjectileBossWestMan" },
		{ "BossEmperor", "projectilePre=ProjBossEmperor01,projPre03=ProjFollowCreate" },
		{ "BossMaster", "projectilePre=ProjectileEnemy,projMaster=ProjBossMaster" },
		{ "BossSpiderSiren", "projectilePre=ProjBossSpiderSiren01,projPre02=ProjBossSpiderSiren02,projPre03=ProjBossSpiderSiren03,projPre06=ProjBossSpiderSiren06" } };

	/// <summary>
	/// Picks a class for the key, makes the prefab, gives it points and projectile prefabs, then
	/// files it in EnemyCtrl as a boss or an enemy.
	/// </summary>
	static void Enemy(string key)
	{
		string cls;
		if (!enemyClass.TryGetValue(key, out cls))
		{
			// For keys not in the table: "ArmyNormal" becomes EnemyArmyNormal and "BossMaster"
			// stays BossMaster; "ZombieFog" is found in the table and becomes EnemyFogZombie.
			cls = key.StartsWith("Boss") ? key : "Enemy" + key;
		}
		GameObject g = Pre(key, "Enemy");
		g.AddComponent<AudioSource>();
		Anim(g, "idle", "walk", "run", "attack01", "attack02", "attack03", "attack04", "attack06", "underAttack", "dead");
		Go("HUDPos", g, 0, 2, 0);
		// RequireComponent brings the capsule, NavMeshAgent, Rigidbody, EnemyAnim and EnemyHUD
		Enemy e = (Enemy)g.AddComponent(game.GetType(cls));
		// The capsule is not added here; it comes with the enemy class, and raising its centre one
		// unit puts it on the pivot.
		g.GetComponent<CapsuleCollider>().center = Vector3.up;
		g.GetComponent<EnemyHUD>().charName = key;
		e.strKey = key;
		// firePoint is set before Points runs. Points fills only single Transform fields that are
		// still null, so it leaves this one alone.
		e.firePoint = Point("firePoint", g, 0);
		Points(e);
		string projs;
		// Each entry is a list of field=class pairs split on commas. BossEmperor, for example,
		// sets projectilePre to a ProjBossEmperor01 prefab and projPre03 to a ProjFollowCreate
		// prefab. Keys with no entry get no projectile.
		if (enemyProj.TryGetValue(key, out projs))
		{
			foreach (string p in projs.Split(','))
			{
				string[] kv = p.Split('=');
				// The field is looked up by name as a public instance field of the runtime class,
				// so inherited fields are found too.
				e.GetType().GetField(kv[0]).SetValue(e, Proj(kv[1], "Enemy"));
			}
		}
		// The split is decided by the component's type, not by the key's prefix.
		if (e is Boss)
		{
			enemyCtrl.allBossPre.Add((Boss)e);
		}
		else
		{
			enemyCtrl.allEnemyPre.Add(e);
		}
	}

	/// <summary>Gives the unset Transform points a class fires from (single, arrays, lists).</summary>
	static void Points(Component c)
	{
		// GetFields with no flags returns public instance fields, including inherited ones.
		foreach (FieldInfo f in c.GetType().GetFields())
		{
			// A single Transform field gets one point named after the field, but only while it is
			// still unset.
			if (f.FieldType == typeof(Transform) && f.GetValue(c) == null)
			{
				f.SetValue(c, Point(f.Name, c.gameObject, 0));
			}
			else if (f.FieldType == typeof(Transform[]))
			{
				// Arrays are replaced whatever they already held, with two points at x = -1 and x
				// = 1. A field named firePoints would get firePoints0 and firePoints1.
				f.SetValue(c, new[] { Point(f.Name + "0", c.gameObject, -1), Point(f.Name + "1", c.gameObject, 1) });
			}
			else if (f.FieldType == typeof(List<Transform>))
			{
				// Lists get the same pair of points as arrays.
				f.SetValue(c, new List<Transform> { Point(f.Name + "0", c.gameObject, -1), Point(f.Name + "1", c.gameObject, 1) });
			}
		}
	}

	// a point in front of its owner, with two points of its own (attacks that fire from its children)
	static Transform Point(string name, GameObject parent, float x)
	{
		// The point sits one unit up and one forward, shifted sideways by x. Its children sit half
		// a unit to each side and half a unit further forward, so x = -1 puts p0 at (-1.5, 1, 1.5)
		// from the owner.
		GameObject p = Go(name, parent, x, 1, 1);
		Go("p0", p, -0.5f, 0, 0.5f);
		Go("p1", p, 0.5f, 0, 0.5f);
		return p.transform;
	}

	static Projectile Proj(string cls, string layer)
	{
		GameObject g = Pre(cls, layer);
		// cls names both the prefab and the projectile class, which is resolved in the game
		// assembly.
		Projectile p = (Projectile)g.AddComponent(game.GetType(cls));
		Points(p);
		// A projectile class with a projPre field gets a ProjBossEmperor01 prefab there, made by
		// this same method.
		FieldInfo f = p.GetType().GetField("projPre");
		if (f != null)
		{
			f.SetValue(p, Proj("ProjBossEmperor01", layer));
		}
		// An ATKEffectPre field, where one exists, gets an EffectATK prefab.
		f = p.GetType().GetField("ATKEffectPre");
		if (f != null)
		{
			f.SetValue(p, Pre("EffectATK"));
		}
		return p;
	}

	static NPC Npc(string name)
	{
		// NPC prefabs sit on the NPC layer, and NPCName is the same name the prefab was made
		// under.
		GameObject g = Pre(name, "NPC");
		Anim(g, "idle", "walk");
		Go("HUDPos", g, 0, 2, 0);
		NPC n = g.AddComponent<NPC>();
		n.NPCName = name;
		return n;
	}

	// ---------------------------------------------------------------- towers
	static void Towers()
	{
		// TowerCtrl also carries the shared base, the effects, the selection sprites and the two
		// lists filled below.
		towerCtrl = Go("TowerCtrl", sceneRoot).AddComponent<TowerCtrl>();
		towerCtrl.gameObject.AddComponent<AudioSource>();
		towerCtrl.audios = Clips("Tower_Disappear");
		towerCtrl.towerBasePrefab = TowerBase(Pre("TowerBase", "TowerBase"));
		towerCtrl.effectBuildTower = Pre("EffectBuildTower");
		towerCtrl.effectHealth = Pre("EffectHealth").AddComponent<ParticleSystem>();
		towerCtrl.effectLifeTime = Pre("EffectLifeTime").AddComponent<ParticleSystem>();
		towerCtrl.selectSprPre = Pre("SelectSpr", "GUI").AddComponent<UISprite>();
		towerCtrl.lackMPTowerSprPre = Pre("LackMPSpr", "GUI");
		towerCtrl.towerIconPrefab = new List<TowerIcon>();
		towerCtrl.towersPrefab = new List<Tower>();
		// i.ToString("0000") zero-pads the number: 1 gives "0001", which yields the class
		// Tower0001, the key T0001 and the icon TowerIconT0001.
		for (int i = 1; i <= 10; i++)
		{
			string n = i.ToString("0000");
			GameObject g = Pre("Tower" + n, "Tower");
			g.AddComponent<AudioSource>();
			Go("HUDPos", g, 0, 2, 0);
			GameObject model = Go("Model", g);
			// The visible model is a child with its own clips and TowerAnim, kept apart from the
			// object that holds the tower's logic.
			model.AddComponent<MeshRenderer>().sharedMaterial = new Material(new Shader { name = "Hedgehog Team/Rim" });
			Anim(model, "idle", "attack", "dead");
			model.AddComponent<TowerAnim>();
			Tower t = (Tower)g.AddComponent(game.GetType("Tower" + n));
			// The capsule comes with the tower class rather than being added here; its centre is
			// raised one unit onto the pivot.
			g.GetComponent<CapsuleCollider>().center = Vector3.up;
			t.strKey = "T" + n;
			t.firePoint = Go("FirePoint", g, 0, 1, 0.3f).transform;
			// Only towers whose ProjectileT class exists get a projectile prefab, since GetType
			// returns null for an unknown name.
			if (game.GetType("ProjectileT" + n) != null)
			{
				t.projectilePre = Proj("ProjectileT" + n, "Tower");
			}
			if (t is Tower0005)
			{
				((Tower0005)t).effectHit = Pre("EffectHit");
			}
			towerCtrl.towersPrefab.Add(t);

			GameObject icon = Pre("TowerIcon" + t.strKey, "GUI");
			icon.AddComponent<BoxCollider>();
			Go("Fill", icon).AddComponent<UIFilledSprite>();
			towerCtrl.towerIconPrefab.Add(icon.AddComponent<TowerIcon>());
			// The list started empty, so index i - 1 is the icon just added; towerID ties that
			// icon to its tower's key.
			towerCtrl.towerIconPrefab[i - 1].towerID = t.strKey;
		}
	}

	static TowerBase TowerBase(GameObject g)
	{
		// A flat box 1.5 by 1.5 and 0.2 high.
		g.AddComponent<BoxCollider>().size = new Vector3(1.5f, 0.2f, 1.5f);
		TowerBase tb = g.AddComponent<TowerBase>();
		// Both markers sit at the base's origin.
		tb.lifeTimePos = Go("LifeTimePos", g);
		tb.healthPos = Go("HealthPos", g);
		return tb;
	}

	// ---------------------------------------------------------------- level objects
	// _Level_c_n: ground, the hero's start, three spawn points, NPC points and three tower bases;
	// inactive until GameFlowController.Start activates the one of GM.currentLevelName
	static GameObject Level(string sub)
	{
		GameObject g = Go("_Level_" + sub, sceneRoot);
		// The object is made inactive before its component is added, so Unity holds back the
		// level's Awake until GameFlowController activates it.
		g.SetActive(false);
		// The class is named from sub, for example _Level_2_3.
		_Level_Base l = (_Level_Base)g.AddComponent(game.GetType("_Level_" + sub));
		l.ground = Ground(Go("Ground", g));
		l.charStartPos = Go("StartPos", g, 0, 0, -3).transform;
		l.enemyCreatePos = new List<Transform>();
		for (int i = 0; i < 3; i++)
		{
			// i = 0, 1 and 2 give spawn points at (-5, 0, 4), (0, 0, 5) and (5, 0, 4), and tower
			// bases at x = -3, 0 and 3. The bases are children of the level but are not stored on
			// it.
			l.enemyCreatePos.Add(Go("SpawnPos" + i, g, 5 * (i - 1), 0, 5 - Mathf.Abs(i - 1)).transform);
			TowerBase(Go("TowerBase" + i, g, 3 * (i - 1), 0, 0, "TowerBase"));
		}
		// The two NPC points lie behind the hero's start at (0, 0, -3).
		l.NPCMovePos = new[] { Go("NPCPos0", g, -3, 0, -5).transform, Go("NPCPos1", g, 3, 0, -5).transform };
		return g;
	}

	static Ground Ground(GameObject g)
	{
		g.layer = LayerMask.NameToLayer("Ground");
		g.transform.localScale = new Vector3(2, 1, 2);
		g.AddComponent<BoxCollider>();
		return g.AddComponent<Ground>();
	}

	// ---------------------------------------------------------------- the interface (NGUI)
	static void Gui()
	{
		// as NGUI's root: a unit a pixel (scaled once filled); the interface camera sees only the GUI layer
		uiRoot = Go("UI Root", null, 0, -1000, 0, "GUI");
		// The interface camera is a child of the root, so the final scaling moves it together with
		// the widgets.
		Camera c = Go("UICamera", uiRoot, 0, 0, -500).AddComponent<Camera>();
		c.orthographic = true;
		c.orthographicSize = 1;
		// The culling mask is a single bit for the root's layer, GUI.
		c.cullingMask = 1 << uiRoot.layer;
		c.gameObject.AddComponent<UICamera>();

		// the battle bar along the bottom edge, the pause button top right
		guiCtrl = Widgets(Go("GUICtrl", uiRoot, -400, -280).AddComponent<GUICtrl>());
		GameObject g = guiCtrl.gameObject;
		guiCtrl.lootHUDText = Go("lootHUDText", g).AddComponent<HUDText>();
		Widgets(Go("GUICharInfo", g).AddComponent<GUICharInfo>());
		// The pause panel starts hidden; the pause button shows it and the resume button hides it
		// again.
		GameObject pause = Hidden("PanelPause", uiRoot);
		guiCtrl.tblTowerIcon.transform.localPosition = new Vector3(300, 0, 0);
		// Offsets are relative to GUICtrl at (-400, -280), so (840, 560) puts the button at (440,
		// 280), the top right.
		GameObject btn = Button("BtnPause", g, 840, 560);
		btn.AddComponent<GUIBtnPause>();
		btn.AddComponent<KMButtonBackGame>();
		Tween(btn, pause, true);
		Tween(Button<GUIBtnResume>("BtnResume", pause).gameObject, pause, false);
		Button<GUIBtnQuitByHalfway>("BtnQuitByHalfway", pause);

		GameObject lose = Hidden("PanelLose", uiRoot);
		// Both lose tweens hang on GUICtrl's own object, and the lose panel's buttons send
		// BtnRevive and BtnToMenu to that object too.
		guiCtrl.tweenForwardLose = Tween(g, lose, true);
		guiCtrl.tweenReverseLose = Tween(g, lose, false);
		Message("BtnRevive", lose, g, "BtnRevive");
		Message("BtnToMenu", lose, g, "BtnToMenu");
		GameObject end = Hidden("PanelGameEnd", uiRoot);
		guiCtrl.tweenGameEnd = Tween(g, end, true);
		// The button on the end panel loads the Menu scene.
		Button<UIBtnLoadScene>("BtnEndToMenu", end).sceneName = "Menu";

		GameObject dialog = Hidden("DisplayDialog", uiRoot);
		dialog.AddComponent<BoxCollider>();
		Label("label", dialog);
		guiCtrl.displayDialog = dialog.AddComponent<DisplayDialog>();
		guiCtrl.colliderContinue = Hidden("BtnContinueGame", uiRoot).AddComponent<BtnContinueGame>();
		// The collider is sized in pixel units, the screen's width by its height, so once the root
		// is scaled it covers the whole screen.
		guiCtrl.colliderContinue.gameObject.AddComponent<BoxCollider>().size = new Vector3(Screen.width, Screen.height, 1);

		// Popups must run before Win, which hangs its open-box popup on popupCtrl.
		Popups(g);
		Win();
		SelectTower();
		tipCtrl = Widgets(Go("TipCtrl", uiRoot).AddComponent<TipCtrl>());
		GameObject tut = Hidden("PanelTutorial", uiRoot), unlock = Hidden("PanelUnlockTower", uiRoot);
		tipCtrl.tutorial01 = Tween(tipCtrl.gameObject, tut, true);
		tipCtrl.unlockTower = Tween(tipCtrl.gameObject, unlock, true);
		// action is set only when Core runs with flowing, so these continue buttons reach
		// ActionBase in the chapter scenes.
		if (action != null)
		{
			Message(dialog, action.gameObject, "BtnContinueByDialog");
			Tween(Message("BtnTutorialContinue", tut, action.gameObject, "BtnContinueByClick"), tut, false);
			Tween(Message("BtnUnlockContinue", unlock, action.gameObject, "BtnContinueByClick"), unlock, false);
		}
		// Scaling last turns pixel units into world units. On a screen 640 pixels high the scale
		// is 1/320, so 640 units span 2 world units, exactly the view of a camera with
		// orthographic size 1.
		uiRoot.transform.localScale = Vector3.one * (2f / Screen.height);
	}

	// a popup with a close button; the returned tween (on host) shows it
	static UIButtonTween Popup(string name, GameObject host)
	{
		// The popup is hidden under uiRoot; its close button hides it again.
		GameObject p = Hidden(name, uiRoot);
		Tween(Button("BtnClose", p), p, false);
		return Tween(host, p, true);
	}

	static void Popups(GameObject main)
	{
		popupCtrl = Go("GUIPopupCtrl", uiRoot).AddComponent<GUIPopupCtrl>();
		popupCtrl.comCashOut = Popup("PopupCashOut", popupCtrl.gameObject);
		popupCtrl.notNeedRocover = Popup("PopupNotNeedRecover", popupCtrl.gameObject);
		recoverCtrl = Widgets(Go("GUIRecoverCtrl", uiRoot).AddComponent<GUIRecoverCtrl>());
		string[] kinds = { "SmallHP", "BigHP", "SmallMP", "BigMP" };
		// Each potion gets a button on the bar at x = 70 * i (0, 70, 140 and 210, all at y 60), a
		// popup that button opens, and a buy button that hides the popup.
		for (int i = 0; i < 4; i++)
		{
			// the potion button opens its popup, whose buy button pays and closes it
			GameObject drug = Button("Btn" + kinds[i], main, 70 * i, 60);
			// The enum name is the kind with its first letter lowered, so "SmallHP" gives smallHP.
			drug.AddComponent<GUIBtnDrug>().recoverType = (RecoverType)Enum.Parse(typeof(RecoverType), char.ToLower(kinds[i][0]) + kinds[i].Substring(1));
			UIButtonTween tw = Popup("Popup" + kinds[i], drug);
			Tween(Button<GUIBtnBugDrug>("BtnBuy" + kinds[i], tw.tweenTarget).gameObject, tw.tweenTarget, false);
			// Each popup's tween goes into the GUIPopupCtrl field named rec plus the kind, for
			// example recBigMP.
			typeof(GUIPopupCtrl).GetField("rec" + kinds[i]).SetValue(popupCtrl, tw);
		}
	}

	static void Win()
	{
		GameObject win = Hidden("PanelWin", uiRoot);
		guiCtrl.tweenWin = Tween(guiCtrl.gameObject, win, true);
		scoreCtrl = Widgets(Go("ScoreCtrl", uiRoot).AddComponent<ScoreCtrl>());
		// ScoreCtrl gets the box group and the back button as its activeObjs.
		GameObject boxes = Go("GrpLootBox", win), back = Button("BtnWinToMenu", win);
		back.AddComponent<UIBtnLoadScene>().sceneName = "Menu";
		scoreCtrl.activeObjs = new[] { boxes, back };
		scoreCtrl.grpLabKey = Go("GrpLabKey", win);

		levelLootCtrl = Widgets(Go("LevelLootCtrl", uiRoot).AddComponent<LevelLootCtrl>());
		levelLootCtrl.preOpenEffect = Pre("EffectOpenBox", "GUI");
		// Each loot preview prefab is stored in the LevelLootCtrl field with the same name.
		foreach (string f in new[] { "preLootCopper", "preLootGold", "preLootEXP", "preLootEquip" })
		{
			GameObject p = Pre(f, "GUI");
			Label("Label", p);
			typeof(LevelLootCtrl).GetField(f).SetValue(levelLootCtrl, p);
		}
		popupCtrl.winContinue = Popup("PopupOpenBox", popupCtrl.gameObject);
		// The yes button in the open-box popup sends OpenBoxEvent to LevelLootCtrl and hides the
		// popup.
		Tween(Message("BtnOpenBoxYes", popupCtrl.winContinue.tweenTarget, levelLootCtrl.gameObject, "OpenBoxEvent"), popupCtrl.winContinue.tweenTarget, false);
		// Four boxes, LootBox1 to LootBox4, each with sprite, effect and description children.
		for (int i = 1; i <= 4; i++)
		{
			GameObject b = Button("LootBox" + i, boxes);
			b.AddComponent<AudioSource>();
			GUIBtnLootBox box = b.AddComponent<GUIBtnLootBox>();
			box.sprBox = Go("Box", b).AddComponent<UISprite>();
			box.effParent = Go("Effect", b);
			box.descParent = Go("Desc", b);
		}
	}

	static void SelectTower()
	{
		GameObject panel = Hidden("PanelSelectTower", uiRoot);
		guiCtrl.tweenSelectTower = Tween(guiCtrl.gameObject, panel, true);
		selectTowerCtrl = Widgets(Go("GUISelectTowerCtrl", panel).AddComponent<GUISelectTowerCtrl>());
		selectTowerCtrl.selectIconsPre = new List<GUIBtnSelectTowerIcon>();
		selectTowerCtrl.selectedIconsPre = new List<GUIBtnRomoveTowerIcon>();
		// Ten pairs keyed T0001 to T0010: an icon that selects a tower and one that removes it,
		// both carrying the same key.
		for (int i = 1; i <= 10; i++)
		{
			string key = "T" + i.ToString("0000");
			GameObject s = Pre("Select" + key, "GUI"), r = Pre("Selected" + key, "GUI");
			s.AddComponent<BoxCollider>();
			r.AddComponent<BoxCollider>();
			selectTowerCtrl.selectIconsPre.Add(s.AddComponent<GUIBtnSelectTowerIcon>());
			selectTowerCtrl.selectIconsPre[i - 1].strKey = key;
			selectTowerCtrl.selectedIconsPre.Add(r.AddComponent<GUIBtnRomoveTowerIcon>());
			selectTowerCtrl.selectedIconsPre[i - 1].strKey = key;
		}
		// The start button hides the selection panel.
		Tween(Button<GUIBtnStartBySelectedTower>("BtnStartBySelectedTower", panel).gameObject, panel, false);
	}

	// ---------------------------------------------------------------- small helpers
	static GameObject Go(string name, GameObject parent, float x = 0, float y = 0, float z = 0, string layer = null)
	{
		// The position is local to the parent, and the layer changes only when one is named.
		GameObject g = Prefabs.Go(name, parent);
		g.transform.localPosition = new Vector3(x, y, z);
		if (layer != null)
		{
			g.layer = LayerMask.NameToLayer(layer);
		}
		return g;
	}

	// a prefab of this build: kept out of the scene, its clones live
	static GameObject Pre(string name, string layer = "Default")
	{
		GameObject g = EngineHost.Prefab(name);
		// NameToLayer returns -1 for an unknown name, which Math.Max turns into layer 0.
		g.layer = Math.Max(0, LayerMask.NameToLayer(layer));
		return g;
	}

	static Animation Anim(GameObject g, params string[] clips)
	{
		Animation a = g.AddComponent<Animation>();
		foreach (string c in clips)
		{
			// Each blank clip is added under its own name.
			a.AddClip(new AnimationClip { name = c }, c);
		}
		return a;
	}

	static AudioClip[] Clips(params string[] names)
	{
		// Blank clips that carry nothing but a name.
		return Array.ConvertAll(names, n => new AudioClip { name = n });
	}
}
