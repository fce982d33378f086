/*
 * Single-use tower. Its base init is delayed one second through Invoke. The first enemy within
 * look range becomes its target, and once that enemy is in attack range, Attack schedules the
 * tower's own removal, disables every child entry and fires one projectile.
 */
using System.Collections.Generic;
using UnityEngine;

public class Tower0006 : Tower
{
	#region Behaviours

	private void InitThis()
	{
		base.Init();
	}

	protected override void Init()
	{
		// Invoke finds the method by its name string, so renaming InitThis breaks the delayed init
		// without a compile error.
		Invoke("InitThis",1);
	}

	protected override void UpdateState()
	{
		Timing();
		if(attackTarget != null)
		{
			if(state == CharState.Attack)
			{	
				if(IsInATKRange())
				{
					Attack();
				}
				else
				{
					attackTarget = null;
				}
			}
		}
		else
		{
			SearchTarget();
		}
	}

	protected override LifeBody SearchTarget()
	{
		List<Enemy> elist = EnemyCtrl.self.enemys;
		for(int i=0; i<elist.Count; i++)
		{
			if(elist[i] == null)
			{
				continue;
			}
			// Look range picks the target, but Attack in UpdateState still waits until
			// IsInATKRange passes.
			if(IsInLookRange(elist[i].gameObject) && elist[i].state != CharState.Death)
			{
				attackTarget = elist[i];
				state = CharState.Attack;
				return attackTarget;
			}
		}
		return attackTarget;
	}
	
	protected override void Attack(float waitTimeMultiple = 2f)
	{
		// Death disables this component, removes the tower from the scene list and destroys it
		// after 3 seconds.
		Death(3f);
		for(int i=0;i<child.Length;i++)
		{
			child[i].enabled = false;
		}
		if(projectilePre)
		{
			if(soundATK != null) 
			{
				audio.clip = soundATK;
				audio.Play(); 
			}
			AddProjectile(firePoint.gameObject);
		}
	}
	
	protected override void Death(float deathTime = 1)
	{
		this.enabled = false;
		ctrl.towersInScene.Remove(this);
		Destroy(gameObject,deathTime);
	}
#endregion
}
