/*
 * A stationary boss attack that runs the base collision check four times, 0.125 s apart, starting
 * at Init. It skips its caster.
 */
using UnityEngine;

public class ProjBossSpiderSiren06 : ProjectileEnemy
{
    protected int atkCount = 0;

    protected float timeInvoke = 0.125f;


    void Update()
    {
    }

    public override void Init(LifeBody parent, LifeBody t)
    {
        base.Init(parent, t);
        InvokeRepeating("ColliderEvent", 0.0f, timeInvoke);
    }


    protected override void ColliderEvent()
    {
        base.ColliderEvent();
        atkCount++;
        // The check at 0 s counts as the first, so the last one runs at 0.375 s and the repeat is
        // then cancelled.
        if (atkCount >= 4)
        {
            CancelInvoke("ColliderEvent");
        }
    }
    
    /// <summary>
    /// An empty Move keeps the attack where it was spawned.
    /// </summary>
    protected override void Move()
    {
        
    }

    protected override void SendMessageToTarget()
    {

        if (target != null && target != parent)
        {
            target.UnderAttackByPro(this);
        }
    }
}
