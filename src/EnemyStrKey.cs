/*
 * Enemy and boss kinds a level spawns; each name is the strKey of its row in data/enemy or data/boss
 * and of its prefab.
 */
using UnityEngine;

public enum EnemyStrKey {
	NormalZombie,
	NormalZombie02,
	ZombieFog,
	ZombieFog02,
	ZombieStrong,
	ZombieGeneral,
	ArmyNormal,
	ArmyNormal02,
	ArmyStrong,
	ArmyStrong02,
	Cateran,
	CateranThin,
	Wolf,
	Spider,
	GiantSpider,
	TreeMonster,
	TreeMonsterBagua,
	BossZombieStrong,
	BossGiantSpider,
	BossSpiderSiren,
	BossWestMan,
	BossMaster,
	BossEmperor
}
