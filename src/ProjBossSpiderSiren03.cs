/*
 * A boss area attack that damages each living body inside its radius once only, and applies no
 * poison.
 */
using UnityEngine;
using System.Collections.Generic;
public class ProjBossSpiderSiren03 : ProjectileEnemy
{
    protected List<LifeBody> targets = new List<LifeBody>();



    protected override void ColliderEvent()
    {
        foreach (Collider c in Physics.OverlapSphere(transform.position, radius, targetLM))
        {
            target = c.GetComponent<LifeBody>();

            // Checking targets first means overlapping calls to ColliderEvent cannot hit the same
            // body twice.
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
