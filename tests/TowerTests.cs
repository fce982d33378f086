// J21: towers built by dragging their icons onto tower bases, each type's attack, and the rules
// of the hit effects (damage through DEF, each attribute's effect and its end, Append).
using System;
using UnityEngine;
using Xunit;

public class TowerTests : GameTest
{
	// The battle of `level` (chapter 1) as BtnGoToScene starts it from the menu of save slot 1,
	// towers `unlock` added first; returns the level's three tower bases.
	public static TowerBase[] Battle(string level, Difficulty difficulty, params string[] unlock)
	{
		// through the Loading scene, which saves the unlocked towers
		BattleTests.Enter(level.Substring(10).Replace('_', '-'), difficulty, () =>
		{
			foreach (string key in unlock)
			{
				GM.UnlockTower(key);
			}
		});
		EngineHost.Frames(3);
		return GameObject.Find("_Level_" + level.Substring(10)).GetComponentsInChildren<TowerBase>();
	}

	static TowerIcon Icon(string key)
	{
		return Array.Find(BattleScene.guiCtrl.tblTowerIcon.GetComponentsInChildren<TowerIcon>(), i => i.towerID == key);
	}

	// What NGUI's camera sends while the pointer drags the icon to the screen point over `at`.
	static void Drag(TowerIcon icon, Vector3 at)
	{
		EngineHost.mousePosition = BattleScene.mainCamera.WorldToScreenPoint(at);
		icon.SendMessage("OnPress", true);
		icon.SendMessage("OnDrag", Vector2.one);
		icon.SendMessage("OnPress", false);
	}

	static Enemy Zombie(float x, float z)
	{
		return BattleScene.action.AddEnemy(EnemyStrKey.NormalZombie, new Vector3(x, 0, z));
	}

	// Runs frames for s seconds of game time.
	static void Wait(float s)
	{
		float end = Time.time + s;
		EngineHost.RunUntil(() => Time.time >= end, 10000);
	}

	// A loot-collecting tower (no attack of its own) on the middle base, started.
	static Tower Tower0010()
	{
		TowerBase tb = Battle("InitLevel_1_0", Difficulty.Easy)[1];
		tb.BuildTower(BattleScene.towerCtrl.FindTowerByID("T0010"));
		Wait(1);
		return tb.tower;
	}

	// A collider on the enemy layer that is no enemy.
	static void Stray(float x, float z)
	{
		GameObject g = new GameObject("Stray");
		g.layer = LayerMask.NameToLayer("Enemy");
		g.AddComponent<SphereCollider>();
		g.transform.position = new Vector3(x, 0, z);
	}

	static bool Has<T>(Component c) where T : Component
	{
		return c != null && c.GetComponent<T>() != null;
	}

	[Fact]
	public void DragBuildsTowerOnFreeBaseOnly()
	{
		TowerBase[] bases = Battle("InitLevel_1_0", Difficulty.Easy);
		TowerIcon icon = Icon("T0001");
		UIFilledSprite fill = icon.GetComponentInChildren<UIFilledSprite>();
		StatChar hero = BattleScene.hero.stat;
		int mp = hero.MP;
		Drag(icon, bases[0].transform.position);
		Assert.IsType<Tower0001>(bases[0].tower);
		Assert.Equal(mp - 22, hero.MP);
		EngineHost.Frame();
		Assert.False(icon.collider.enabled);
		Assert.InRange(fill.fillAmount, 0.9f, 1f);

		// the cooldown (5 s) empties the fill and gives the icon back
		Assert.True(EngineHost.RunUntil(() => icon.collider.enabled, 300));
		Assert.Equal(0, fill.fillAmount);
		// an occupied base or the ground builds nothing and pays nothing
		mp = hero.MP;
		Drag(icon, bases[0].transform.position);
		Drag(icon, new Vector3(0, 0, -6));
		Assert.Equal(mp, hero.MP);
		Assert.Single(BattleScene.towerCtrl.towersInScene);
		EngineHost.Frame();
		Assert.True(icon.collider.enabled);
		// short of MP the icon is off and marked
		hero.MP = 21;
		EngineHost.Frame();
		Assert.False(icon.collider.enabled);
		Assert.NotNull(icon.transform.Find("LackMPSpr(Clone)"));

		// the tower attacks, lives its time (21 s) and dies; the base is free again
		Enemy e = Zombie(-3, 4);
		Assert.True(EngineHost.RunUntil(() => e.baseStat.HP < e.stat.maxHP, 60));
		Assert.True(EngineHost.RunUntil(() => bases[0].tower == null, 1200));
		Assert.Empty(BattleScene.towerCtrl.towersInScene);
		Assert.True(Time.time > 21);
	}

	[Theory]
	[InlineData("T0001")]
	[InlineData("T0002")]
	[InlineData("T0003")]
	[InlineData("T0004")]
	[InlineData("T0005")]
	[InlineData("T0006")]
	[InlineData("T0007")]
	[InlineData("T0008")]
	[InlineData("T0009")]
	[InlineData("T0010")]
	public void EachTowerTypeAttacksWithItsEffect(string key)
	{
		TowerBase tb = Battle("InitLevel_1_0", Difficulty.Easy, key)[1];
		Drag(Icon(key), tb.transform.position);
		Tower t = tb.tower;
		Assert.Equal("Tower" + key.Substring(1), t.GetType().Name);
		BattleScene.hero.transform.position += new Vector3(0, 0, -20);
		Enemy e = Zombie(0, 3);
		LootCtrl.self.AddCopper(tb.transform, 5);
		Func<bool> seen = key switch
		{
			"T0001" => () => e.baseStat.HP < e.stat.maxHP,
			"T0002" => () => Has<AttributeFire>(e) && e.baseStat.HP < e.stat.maxHP,
			"T0003" => () => Has<AttributeIce>(e) && e.baseStat.speedScale < 1,
			"T0004" => () => Has<AttributeChaos>(e) && (e.targetLM & LayerMaskCtrl.enemyLM) != 0,
			"T0005" => () => Has<AttributeRendArmor>(e) && e.baseStat.DEF == 0, // DEF 1 / (ATK 20 / 2)
			"T0006" => () => Has<AttributeFire>(e),
			"T0007" => () => Has<AttributeQuicken>(t) && t.baseStat.speedScale == 1.5f,
			"T0008" => () => Has<AttributeVertigo>(e) && e.state == CharState.Static,
			"T0009" => () => Has<AttributeRecover>(t),
			_ => () => GM.gameData.copperCount == 5, // the coin beside it picked up
		};
		Assert.True(EngineHost.RunUntil(seen, 240));
		if (key == "T0008")
		{
			// the stunned target is kept past a collider that is no enemy, and hit again
			Stray(0, 2);
			int hp = e.baseStat.HP;
			Assert.True(EngineHost.RunUntil(() => e.baseStat.HP < hp, 90));
		}
		if (key == "T0006")
		{
			// spent with its one shot
			Assert.True(EngineHost.RunUntil(() => tb.tower == null, 120));
		}
	}

	[Fact]
	public void DamageGoesThroughDef()
	{
		TowerBase tb = Battle("InitLevel_1_0", Difficulty.Easy)[1];
		Drag(Icon("T0001"), tb.transform.position);
		Enemy e = Zombie(0, 3);
		// ATK 16 - DEF 1 a hit
		Assert.True(EngineHost.RunUntil(() => e.baseStat.HP < 40, 60));
		Assert.Equal(25, e.baseStat.HP);
		// DEF above ATK still takes 1
		e.baseStat.DEF = 50;
		Assert.True(EngineHost.RunUntil(() => e.baseStat.HP < 25, 90));
		Assert.Equal(24, e.baseStat.HP);
		// the boss CreateBoss hands back is the one in the fight
		e.HighUnderAttack(100, false);
		Boss b = BattleScene.enemyCtrl.CreateBoss(GM.FindBossStat("BossZombieStrong"), e.transform.position);
		Assert.Contains(b, BattleScene.enemyCtrl.enemys);
		Assert.True(EngineHost.RunUntil(() => b.baseStat.HP < b.stat.maxHP, 90));
		Assert.Equal(b.stat.maxHP - 16 + b.stat.DEF, b.baseStat.HP);
		// a tower whose HP falls below 0 dies and frees its base
		Tower t = tb.tower;
		t.HighUnderAttack(t.stat.HP + t.stat.DEF + 1, false);
		Assert.True(EngineHost.RunUntil(() => tb.tower == null, 90));
		Assert.Empty(BattleScene.towerCtrl.towersInScene);
	}

	[Fact]
	public void EachAttributeTakesEffectAndEnds()
	{
		Tower t = Tower0010();
		Char hero = BattleScene.hero;
		Enemy fire = Zombie(10, 10), ice = Zombie(-10, 10), chaos = Zombie(10, 20), rend = Zombie(-10, 20), stun = Zombie(0, 30);
		fire.gameObject.AddComponent<AttributeFire>().Init(2.5f, 6, 1);
		ice.gameObject.AddComponent<AttributeIce>().Init(3, 100, 1, 0.5f);
		chaos.gameObject.AddComponent<AttributeChaos>().Init(3);
		rend.baseStat.DEF = 7;
		rend.gameObject.AddComponent<AttributeRendArmor>().Init(3, 2);
		stun.gameObject.AddComponent<AttributeVertigo>().Init(3);
		int atk = hero.stat.ATK, def = hero.stat.DEF;
		hero.gameObject.AddComponent<AttributePoison>().Init(3, 2, 4);
		t.gameObject.AddComponent<AttributeQuicken>().Init(3, 0.5f);
		t.stat.HP = 100;
		t.gameObject.AddComponent<AttributeRecover>().Init(30);
		hero.stat.HP = hero.stat.maxHP - 10;
		hero.gameObject.AddComponent<AttributeRecover>().Init(30);

		Assert.Equal(0, ice.baseStat.speedScale); // slowed and frozen
		Assert.Equal(CharState.Static, ice.state);
		Assert.Equal(LayerMaskCtrl.playerLM + LayerMaskCtrl.enemyLM, chaos.targetLM);
		Assert.Equal(3, rend.baseStat.DEF);
		Assert.Equal(CharState.Static, stun.state);
		Assert.Equal(atk - 4, hero.stat.ATK);
		Assert.Equal(def - 2, hero.stat.DEF);
		Assert.Equal(1.5f, t.baseStat.speedScale);
		Assert.Equal(130, t.stat.HP); // healed, capped at maxHP
		Assert.Equal(hero.stat.maxHP, hero.stat.HP);
		Assert.NotNull(fire.transform.Find("AssFire(Clone)"));
		Wait(1.5f); // one burn of 6 - DEF 1, the freeze over
		Assert.Equal(35, fire.baseStat.HP);
		Assert.Equal(0.5f, ice.baseStat.speedScale);

		Wait(2); // past 3 s: all ended and undone
		foreach (Component c in new Component[] { fire, ice, chaos, rend, stun, hero, t })
		{
			Assert.Empty(c.GetComponents<Attribute>());
		}
		Assert.Null(fire.transform.Find("AssFire(Clone)"));
		Assert.Equal(30, fire.baseStat.HP); // burnt at 1 and 2 s only
		Assert.Equal(1, ice.baseStat.speedScale);
		Assert.Equal(LayerMaskCtrl.playerLM, chaos.targetLM);
		Assert.Equal(7, rend.baseStat.DEF);
		Assert.NotEqual(CharState.Static, stun.state);
		Assert.Equal(atk, hero.stat.ATK);
		Assert.Equal(def, hero.stat.DEF);
		Assert.Equal(1, t.baseStat.speedScale);
		// a quicken outside -1..5 is refused
		t.gameObject.AddComponent<AttributeQuicken>().Init(3, 6);
		EngineHost.Frame();
		Assert.False(Has<AttributeQuicken>(t));
		Assert.Equal(1, t.baseStat.speedScale);
	}

	[Fact]
	public void AppendKeepsTheStrongerWithoutStacking()
	{
		Tower t = Tower0010();
		Char hero = BattleScene.hero;
		Enemy fire = Zombie(10, 10), ice = Zombie(-10, 10), rend = Zombie(10, 20);
		AttributeFire f = fire.gameObject.AddComponent<AttributeFire>();
		f.Init(2, 6, 1);
		f.Append(1, 11, 2); // the stronger burn is kept, and the longer time
		AttributeFire quick = Zombie(-10, 20).gameObject.AddComponent<AttributeFire>();
		quick.Init(2, 6, 1);
		quick.Append(2, 6, 0.5f); // the shorter interval burns from now on
		AttributeIce i = ice.gameObject.AddComponent<AttributeIce>();
		i.Init(2, 0, 1, 0.3f);
		i.Append(2, 0, 1, 0.5f);
		Assert.Equal(0.5f, ice.baseStat.speedScale);
		int atk = hero.stat.ATK;
		AttributePoison p = hero.gameObject.AddComponent<AttributePoison>();
		p.Init(2, 0, 4);
		p.Append(2, 0, 3);
		p.Append(2, 0, 5);
		Assert.Equal(atk - 5, hero.stat.ATK);
		AttributeQuicken q = t.gameObject.AddComponent<AttributeQuicken>();
		q.Init(2, 0.5f);
		q.Append(2, 0.3f);
		Assert.Equal(1.5f, t.baseStat.speedScale);
		rend.baseStat.DEF = 8;
		AttributeRendArmor r = rend.gameObject.AddComponent<AttributeRendArmor>();
		r.Init(4, 2);
		r.Append(1); // the new time replaces the old
		Assert.Equal(4, rend.baseStat.DEF);

		Wait(1.3f);
		Assert.Equal(30, fire.baseStat.HP); // 11 - DEF 1
		Assert.Equal(30, quick.target.baseStat.HP); // at 0.5 and 1 s
		Assert.Equal(8, rend.baseStat.DEF);
		Wait(1.2f);
		Assert.Equal(1, ice.baseStat.speedScale);
		Assert.Equal(atk, hero.stat.ATK);
		Assert.Equal(1, t.baseStat.speedScale);
		Assert.False(Has<AttributeFire>(fire));
	}

	// An enemy's ring and spreading shots reach the towers as well: both hurt, the spreading one
	// poisons, and only enemies are pushed.
	[Fact]
	public void EnemyShotsHitTowers()
	{
		Tower t = Tower0010();
		BattleScene.hero.transform.position += new Vector3(0, 0, -20);
		GameObject ring = EngineHost.Prefab("Ring"), fog = EngineHost.Prefab("Fog");
		ring.layer = fog.layer = LayerMask.NameToLayer("Enemy");
		ProjectileFog f = fog.AddComponent<ProjectileFog>();
		f.attackPoint = Prefabs.Go("attackPoint", fog).transform;
		f.radius = 2;
		Enemy e = Zombie(t.transform.position.x + 1, t.transform.position.z);
		e.SetAttackTarget(t);
		foreach (Projectile shot in new Projectile[] { ring.AddComponent<ProjectileRange>(), f })
		{
			int hp = t.stat.HP;
			e.projectilePre = shot;
			Assert.True(EngineHost.RunUntil(() => t.stat.HP < hp, 150));
		}
		Assert.True(Has<AttributePoison>(t));
	}
}
