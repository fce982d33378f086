/*
 * Expanding chaos ring. The projectile does not travel; its radius grows until it reaches the
 * tower's attack range. Each enemy it touches is hit once: it receives AttributeChaos, an optional
 * push away from the ring's centre, and the projectile hit.
 */
using UnityEngine;
using System.Collections.Generic;

public class ProjectileT0004 : ProjectileTower
{
	public float rMax = 5f;
	public float rDouble = 1.1f;
    protected bool isAtk = false;
    protected List<LifeBody> atkTargets = new List<LifeBody>();

    public override void Init(LifeBody parent, LifeBody t)
    {
        // Unlike the base Init, this skips LookAtTarget because the ring has no heading. baseStat
        // refers to the same copied stat object.
        stat = parent.GetComponent<Tower>().stat.Copy();
        target = t;
        baseStat = stat;
        rMax = baseStat.ATKRange;
        this.parent = parent;
        isInit = true;
        Destroy(gameObject, destoryTime);
    }

    /// <summary>
    /// With ATKRange 5 and rDouble 1.1 the ring needs about 4.5 seconds to finish, unless the
    /// destoryTime timer set in Init ends it first.
    /// </summary>
    protected override void Move()
    {
        if(radius < rMax)
        {
            radius += Time.deltaTime * rDouble;
        }
        else
        {
            isAtk = true;
            Destroy(gameObject);
        }
    }

    protected override void SendMessageToTarget()
    {
        // isAtk is set once the ring is finished, so no further hits are dealt.
        if (isAtk)
        {
            return;
        }

        // atkTargets holds every enemy already hit, which stops the same enemy from being hit
        // again on later collider checks as the ring grows.
        foreach(LifeBody l in atkTargets)
        {
            if(l == target)
            {
                return;
            }
        }
        if (target != null)
        {

            if (target.gameObject.GetComponent<AttributeChaos>() == null)
            {
                target.gameObject.AddComponent<AttributeChaos>().Init(stat.statTime);
            }
            else
            {
                target.gameObject.GetComponent<AttributeChaos>().Append(stat.statTime);
            }
            atkTargets.Add(target);
            Enemy e = target.GetComponent<Enemy>();
            // The push is applied only when the tower has a positive force stat.
            if (baseStat.force > 0f)
            {
                e.AddForce(transform.position, baseStat.force);
            }
            target.UnderAttackByPro(this);
        }
    }
}
