/*
 * Area projectile that, each frame, damages every LifeBody within radius of attackPoint at most
 * once, adding or stacking an AttributePoison component on each. Which side it hits depends on the
 * owner's layer.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Diffusion projectile,扩散性投掷物
/// </summary>
public class ProjectileFog : ProjectileEnemy {

	public Transform attackPoint;
	protected List<LifeBody> targets = new List<LifeBody>();

	protected override void ColliderEvent()
	{
		int layer = LayerMask.NameToLayer("Enemy");
		// An owner on the Enemy layer hits player layers; any other owner hits the Enemy layer.
		if (parent.gameObject.layer == layer)
		{
			Collider[] cols = Physics.OverlapSphere(attackPoint.position, radius, LayerMaskCtrl.playerLM);
			foreach (Collider col in cols) {
				target = col.GetComponent <LifeBody>();
				
				SendMessageToTarget();
			}
		} else {
			Collider[] cols = Physics.OverlapSphere(attackPoint.position, radius, 1 << layer);
			foreach (Collider col in cols) {
				target = col.GetComponent <LifeBody>();
				SendMessageToTarget();
			}
		}
	}

	protected override void SendMessageToTarget()
	{
		// The targets list keeps each body from being hit twice; the projectile is not destroyed
		// on a hit.
		foreach (LifeBody lb in targets) {
			if (lb == target)
				return ;
		}

		if (target != null) {
			targets.Add(target);

			if (target != null)
			{
				if (target.gameObject.GetComponent<AttributePoison>() == null) 
				{
					// Poison is given 10f and a tenth of the owner's ATK and DEF; an existing
					// component is appended to instead of added again.
					target.gameObject.AddComponent<AttributePoison>().Init(10f, parent.baseStat.ATK / 10, parent.baseStat.DEF / 10);
				}
				else 
				{
					target.gameObject.GetComponent<AttributePoison>().Append(10f, parent.baseStat.ATK / 10, parent.baseStat.DEF / 10);
				}
				Enemy enemy = target.GetComponent<Enemy>();
				if (enemy != null && baseStat.force > 0)
					enemy.AddForce(transform.position, baseStat.force);
				
				target.UnderAttackByPro(this);
			}
		}
	}

	protected override void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.yellow;
		Gizmos.DrawWireSphere (attackPoint.position, radius);
	}

}
