/*
 * Ranged enemy whose shot leaves after a waitTimeAttack delay, with lower HP and DEF and higher
 * ATK than its base stats.
 */
using UnityEngine;

public class EnemyArmyNormal : EnemyRanged {

	#region Parent
	
	protected override void Attack(float waitTimeMultiple = 1f)
	{
		if (soundAttack != null) {
			audio.clip = soundAttack;
			audio.Play();
		}
		ATKAnim ("attack01");
		if (attackTarget == null) {
			state = CharState.Idle;
			return ;
		}
		
		LookAtTarget (attackTarget.transform.position);
		
		// The delayed CreateFire is cancelled by CancelInvokeByUnderAttack on stagger or death.
		Invoke ("CreateFire", waitTimeAttack);
	}


	#endregion

	#region Normal
	
	
	protected override void CreateFire() {
		if (attackTarget == null)
			return ;
		AddProjectile (firePoint.gameObject);
	}

#endregion

	#region LifeBody接口


	protected override void Init()
	{
		base.Init ();
		// E.g. HP 250 becomes 150, DEF 20 becomes 15, ATK 40 becomes 50.
		stat.HP -= stat.HP / 10 * 4;
		stat.maxHP = stat.HP;
		stat.DEF -= stat.DEF / 4;
		stat.ATK += stat.ATK / 4;
	}

	#endregion
}
