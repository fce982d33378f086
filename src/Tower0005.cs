/*
 * Area-pulse tower: each attack hits every enemy within a sphere around the fire point, and also
 * pushes away any rigidbody in that sphere. Enemies take a body hit and either get a new
 * armor-rend effect or have their existing one extended. Pushed bodies get a short-lived hit
 * effect. UpdateState drives the cycle: it drops dead targets, pulses at most once per half second
 * while the target stays in attack range, and otherwise returns to idle and calls SearchTarget.
 */
using System.Collections.Generic;
using UnityEngine;

public class Tower0005 : Tower
{
	#region Attributes

	public GameObject effectHit;

	private float radius = 0f;
	#endregion

	#region Behaviours

	protected override void Init()
	{
		base.Init();
		// Copied once at init, so later changes to stat.ATKRange do not resize the pulse.
		radius = stat.ATKRange;
	}

	protected override void Attack(float waitTimeMultiple = 2f)
	{
		charAnim.PlayAfterStop("attack");
		if (soundATK != null) 
		{
			audio.clip = soundATK;
			audio.Play(); 
		}
		ColliderEvent();
	}
	
	private void ColliderEvent()
	{
		Vector3 pos = firePoint.position;
		// The sphere is centered on the fire point, not the tower root, and only colliders on the
		// enemy layer are returned.
		Collider[] cols = Physics.OverlapSphere(pos, radius, LayerMaskCtrl.enemyLM);
		foreach(Collider col in cols)
		{
			Enemy ene = col.GetComponent<Enemy>();
			if(ene != null)
			{
				ene.UnderAttackByBody(this);
				// One rend-armor component per enemy: a repeat hit extends it by statTime instead
				// of adding a second one, and only a new one takes the ParamRendArmor value.
				AttributeRendArmor rendArmor = ene.gameObject.GetComponent<AttributeRendArmor>();
				if(rendArmor == null)
				{
					ene.gameObject.AddComponent<AttributeRendArmor>().Init(stat.statTime,ParamRendArmor());
				}
				else
				{
					rendArmor.Append(stat.statTime);
				}
			}

			//add physics
			if(col.rigidbody)
			{
				// The effect is placed at height 1, at the collider's bound point nearest the
				// tower.
				Vector3 pointC = col.ClosestPointOnBounds(transform.position);
				pointC.y = 1;
				// VelocityChange ignores the body's mass, and the push weakens with distance from
				// the fire point out to the radius.
				col.rigidbody.AddExplosionForce(stat.force,pos,radius,0,ForceMode.VelocityChange);
				GameObject hit = (GameObject)Instantiate(effectHit,pointC,Quaternion.identity);
				hit.transform.parent = EffectCtrl.self;
				Destroy(hit,1);
			}
		}
	}

	protected override void UpdateState()
	{
		Timing();
		// The state check makes Death run only once, not on every frame after HP reaches zero.
		if(baseStat.HP <= 0 && state != CharState.Death)
		{
			state = CharState.Death;
			Death(1f);
		}
		if(attackTarget != null)
		{
			if(attackTarget.state == CharState.Death)
			{
				attackTarget = null;
				state = CharState.Idle;
				return;
			}
			// check attack time
			if(state == CharState.Attack)
			{	
				if(IsInATKRange())
				{
					// Fixed half-second gate: with paramTime at 10.0, the next pulse comes on the
					// first frame after 10.5.
					if(Time.time > paramTime + 0.5f)
					{
						Attack();	
						paramTime = Time.time;
					}
				}
				else
				{
					// Leaving range plays idle and clears the target, so SearchTarget picks a new
					// one on the next frame.
					if(charAnim.animation != null)
					{
						charAnim.RePlaceAnim("idle",0.8f);
					}
					attackTarget = null;
				}
			}
			else
			{
				state = CharState.Attack;
			}
		}
		else
		{
			if(charAnim.animation != null)
			{
				charAnim.RePlaceAnim("idle",0.8f);
			}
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
			if(IsInATKRange(elist[i].gameObject) && elist[i].state != CharState.Death)
			{
				attackTarget = elist[i];
				state = CharState.Attack;
				return attackTarget;
			}
		}
		return attackTarget;
	}	
#endregion

#region Private

	protected int ParamRendArmor()
	{
		// Integer division rounds down: ATK 7 gives 3.
		return baseStat.ATK / 2;
	}

#endregion
}
