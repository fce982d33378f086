/*
 * A boss attack that checks a sphere around each child of colliderEventParent every 0.2 s and also
 * responds to trigger contact. Every living body it touches is poisoned and damaged once only,
 * tracked in targets.
 */
using UnityEngine;
using System.Collections.Generic;

public class ProjBossSpiderSiren02 : ProjectileEnemy
{
    public Transform colliderEventParent;

    /// <summary>
    /// Every body hit so far is listed here; SendMessageToTarget refuses any body already in the
    /// list.
    /// </summary>
    protected List<LifeBody> targets = new List<LifeBody>();


    void Update()
    {
    }

    public override void Init(LifeBody parent, LifeBody t)
    {
        base.Init(parent, t);
        InvokeRepeating("ColliderEvent", 0.0f, 0.2f);
    }

    protected override void ColliderEvent()
    {
        // Each child transform of colliderEventParent is its own hit point with the same radius.
        foreach (Transform point in colliderEventParent)
        {
            foreach (Collider c in Physics.OverlapSphere(point.position, radius, targetLM))
            {
                target = c.GetComponent<LifeBody>();
                SendMessageToTarget();
            }
        }
    }
    void OnTriggerStay(Collider other)
    {
        if (isInit)
        {
            LifeBody atkTarget = other.GetComponent<LifeBody>();
            if (atkTarget != null)
            {
                target = atkTarget;
                SendMessageToTarget();
            }

        }
    }


    protected override void SendMessageToTarget()
    {
        // The early return is what limits damage to one hit per body across the projectile's whole
        // life.
        foreach (LifeBody item in targets)
        {
            if (item == target)
                return;
        }

        if (target != null)
        {
            targets.Add(target);

            if (target != null)
            {
                // The first hit adds AttributePoison; if the component already exists, the effect
                // is appended.
                if (target.gameObject.GetComponent<AttributePoison>() == null)
                    target.gameObject.AddComponent<AttributePoison>().Init(10, eStat.DEF / 2, eStat.ATK / 2);
                else
                    target.gameObject.GetComponent<AttributePoison>().Append(10, eStat.DEF / 2, eStat.ATK / 2);

                target.UnderAttackByPro(this);
            }
        }
    }

    protected virtual void OnDrawGizmos()
    {
        foreach (Transform point in colliderEventParent)
        {
            Gizmos.color = Color.yellow;
            Gizmos.DrawWireSphere(point.position, radius);
        }
    }

    /// <summary>
    /// Overridden with an empty body so selecting the object draws none of the base gizmos;
    /// OnDrawGizmos above still draws the hit points.
    /// </summary>
    protected override void OnDrawGizmosSelected()
    {

    }

}
