using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Ring projectile whose radius grows by rDouble per second from its ATKRange value until rMax,
/// hitting each body inside it once, then destroys itself. The side it hits is chosen by this
/// object's own layer.
/// </summary>
public class ProjectileRange : Projectile {

	public float rMax = 5f;
	public float rDouble = 1.1f;
	protected bool isAtk = false;
	protected List<LifeBody> atkTargets = new List<LifeBody>();

	#region Parent
	
	protected override void Move() {
		if (radius < rMax) {
			radius += Time.deltaTime * rDouble;
		} else {
			// isAtk blocks further hits for the rest of the frame before the object is destroyed.
			isAtk = true;
			Destroy(gameObject);
		}
	}

	#endregion

	#region Normal
	

	protected override void SendMessageToTarget()
	{
		if (isAtk) return ;
		// atkTargets keeps each body to a single hit over the whole expansion.
		foreach (LifeBody lb in atkTargets) {
			if (lb == target)
				return ;
		}

		if (target != null) {
			atkTargets.Add(target);
			Enemy enemy = target.GetComponent<Enemy>();
			if (enemy != null && baseStat.force > 0)
				enemy.AddForce(transform.position, baseStat.force);
			target.UnderAttackByPro(this);
		}
	}
	
	protected override void ColliderEvent()
	{
		int layer = LayerMask.NameToLayer("Enemy");
		if (gameObject.layer == layer)
		{
			Collider[] cols = Physics.OverlapSphere(transform.position, radius, LayerMaskCtrl.playerLM);
			foreach (Collider col in cols) {
				target = col.GetComponent <LifeBody>();
				
				SendMessageToTarget();
			}
		} else {
			Collider[] cols = Physics.OverlapSphere(transform.position, radius, 1 << layer);
			foreach (Collider col in cols) {
				target = col.GetComponent <LifeBody>();
				SendMessageToTarget();
			}
		}
	}



	#endregion
}
