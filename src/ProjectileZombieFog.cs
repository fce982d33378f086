/*
 * A poison cloud that does not move, since Move is empty, and deals no damage until waitTime has
 * passed since Init. After that, every LifeBody inside the sphere around attackPoint gets the
 * poison attribute once and takes one hit, and the targets list stops it hitting the same body
 * again. The cloud is not destroyed on contact, so it keeps working until its lifetime runs out.
 */
using UnityEngine;
using System.Collections.Generic;

public class ProjectileZombieFog : ProjectileEnemy
{
    public Transform attackPoint;
    protected List<LifeBody> targets = new List<LifeBody>();
    protected float timeParam = 2;
    public float waitTime = 2;

    public override void Init(LifeBody parent, LifeBody t)
    {
        // Replaces the initial 2 with the spawn time, which isCollider measures from.
        timeParam = Time.time;
        base.Init(parent, t);
    }

    protected override void ColliderEvent()
    {
        // For example, a cloud spawned at time 10 with waitTime 2 starts hitting only after time
        // 12.
        if(!isCollider() ) return;
        Collider[] colliders = Physics.OverlapSphere(attackPoint.position, radius, targetLM);

        foreach (Collider c in colliders)
        {
            target = c.GetComponent<LifeBody>();
            SendMessageToTarget();
        }
    }

    protected override void SendMessageToTarget()
    {
        foreach (LifeBody t in targets)
        {
            // Leaves the method entirely if this body was already poisoned, so each body is hit
            // once.
            if (t == target) return;
        }

        if (target != null)
        {
            targets.Add(target);
            AttributePoison ap;

            if (target != null)
            {
                ap = target.gameObject.GetComponent<AttributePoison>();
                if (ap == null)
                    target.gameObject.AddComponent<AttributePoison>().Init(10, eStat.DEF / 2, eStat.ATK / 2);
                else
                    target.gameObject.GetComponent<AttributePoison>().Append(10, eStat.DEF / 2, eStat.ATK / 2);
                target.UnderAttackByPro(this);
            }
        }
    }

    protected override void Move() { }
    protected virtual bool isCollider()
    {
        return Time.time > waitTime + timeParam;
    }

    protected override void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(attackPoint.position, radius);
    }
}
