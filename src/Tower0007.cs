/*
 * Stationary tower that never turns. While alive, it launches a projectile with no target each
 * time ATKInterval has passed since the last shot. At zero HP it only sets the Death state, and
 * the next update calls Death with a two-second delay.
 */
using UnityEngine;

public class Tower0007 : Tower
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
			paramTime = Time.time;
		}
	}
	
	public override bool IsATKTime()
	{
		// With interval 2 and the last shot at 5.0, the tower fires again once Time.time reaches
		// 7.0.
		return Time.time >= baseStat.ATKInterval + paramTime;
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
				charAnim.RePlaceAnim("attack",0.2f);
			}
			
			Projectile p = KMTools.AddChild<Projectile>(firePoint.gameObject,projectilePre,false,true,false);
			// The projectile gets this tower as owner and a null target.
			p.Init(this,null);
			p.transform.parent = ProjectileCtrl.self;
		}
	}
#endregion
}
