/*
 * An arc projectile that is not destroyed on contact. It hits each LifeBody at most once,
 * remembering which ones it has hit in targets.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeaponArcMaster : ProjectileEnemy
{
    protected List<LifeBody> targets = new List<LifeBody>();

    protected override void ColliderEvent()
    {
        Collider[] colliders = Physics.OverlapSphere(transform.position, radius, targetLM);
        foreach (Collider c in colliders)
        {
            target = c.GetComponent<LifeBody>();
            // The check and the add happen across frames, so a body that stays inside the arc is
            // damaged only on its first overlap.
            if (!targets.Contains(target))
            {
                SendMessageToTarget();
                targets.Add(target);
            }
        }
    }

    protected override void SendMessageToTarget()
    {
        if (target != null)
        {
            target.UnderAttackByPro(this);
        }
    }
}
