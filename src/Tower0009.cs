/*
 * Stationary tower that never turns and, while alive, fires an untargeted projectile whenever
 * IsATKTime reports ready. At zero HP it first sets the Death state, and the next update calls
 * Death with a two-second delay.
 */
using UnityEngine;

public class Tower0009:Tower
{
	#region Behaviours
	
	protected override void LookAtTarget(Vector3 pos)
	{
        //nothing
	}

	protected override void UpdateState()
	{
		if(state == CharState.Death)
		{
			Death(2f);
			return;
		}
		if(baseStat.HP <= 0)
		{
			state = CharState.Death;
			return;
		}
		Timing();
		if(IsATKTime())
		{
			Attack();
			// paramTime is reset here rather than inside Attack, so the interval restarts even
			// when projectilePre is unset and nothing fires.
			paramTime = Time.time;
		}
	}

	protected override void Attack(float waitTimeMultiple = 2f)
	{
		if(projectilePre)
		{
			if(soundATK != null) 
			{
				audio.clip = soundATK;
				audio.Play(); 
			}
			if(charAnim != null && charAnim.animation != null)
            {
                charAnim.RePlaceAnim("attack", 0.2f);
            }

			Projectile p = KMTools.AddChild<Projectile>(firePoint.gameObject,projectilePre,false,true,false);
			p.Init(this,null);
			p.transform.parent = ProjectileCtrl.self;
		}
	}
#endregion
}
