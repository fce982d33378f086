/*
 * Applies a further 40% HP cut and quarter ATK increase after the parent's changes.
 */
using UnityEngine;


public class EnemyArmyNormal02 : EnemyArmyNormal {
	
	#region LifeBody接口
	
	
	protected override void Init()
	{
		base.Init ();
		stat.HP -= stat.HP / 10 * 4;
		stat.maxHP = stat.HP;
		stat.ATK += stat.ATK / 4;
	}
	
	#endregion
}
