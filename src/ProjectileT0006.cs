/*
 * Expanding fire ring. Its radius grows toward the tower's attack range, and each enemy it touches
 * is hit once: an optional push, the projectile hit, and a new or extended burn. Unlike the chaos
 * ring, reaching full size does not destroy it; it simply stops hitting and waits for the
 * destoryTime timer set in Init.
 */
using UnityEngine;
using System.Collections.Generic;

public class ProjectileT0006 : ProjectileTower
{
	/// <summary>
	/// rMax is not serialized, so an Inspector value cannot override it; Init sets it from ATKRange
	/// anyway.
	/// </summary>
	[System.NonSerialized]
	public float rMax = 5f;
	public float rDouble = 1.1f;
    protected bool isAtk = false;
    protected List<LifeBody> atkTargets = new List<LifeBody>();

    public override void Init(LifeBody parent, LifeBody t)
    {
        stat = parent.GetComponent<Tower>().stat.Copy();
        target = t;
        baseStat = stat;
        rMax = baseStat.ATKRange;
        this.parent = parent;
        isInit = true;
        Destroy(gameObject, destoryTime);
    }


    protected override void SendMessageToTarget()
    {
        if (isAtk)
        {
            return;
        }

        // An enemy already listed in atkTargets is skipped, so each enemy is hit and set on fire
        // only once per ring.
        foreach (LifeBody l in atkTargets)
        {
            if (l == target)
            {
                return;
            }
        }
        if (target != null)
        {
            // The target is recorded before the hit is applied, so it is marked even if processing
            // the hit affects it.
            atkTargets.Add(target);
            Enemy e = target.GetComponent<Enemy>();
            if (stat.force > 0f)
            {
                e.AddForce(transform.position, stat.force);
            }
            target.UnderAttackByPro(this);
            if (target.gameObject.GetComponent<AttributeFire>() == null)
            {
                target.gameObject.AddComponent<AttributeFire>().Init(stat.statTime, FireATK(), Frequency());
            }
            else
            {
                target.gameObject.GetComponent<AttributeFire>().Append(stat.statTime, FireATK(), Frequency());
            }
        }
    }

    protected virtual int FireATK()
    {
        // Integer division rounds the third down, so ATK 10 gives 7.
        return stat.ATK - stat.ATK / 3;
    }

    protected virtual float Frequency()
    {
        // Level 5 gives 4 - 1.0 = 3.0.
        return 4 - stat.level * 0.2f;
    }

    protected override void Move()
    {
        if (radius < rMax)
        {
            radius += Time.deltaTime * rDouble;
        }
        else
        {
            // The ring stays at full size and only stops hitting; destruction is left to the
            // destoryTime timer.
            isAtk = true;
        }
    }
}
