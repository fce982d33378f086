using UnityEngine;

/// <summary>
/// 治愈弹道
/// </summary>
public class ProjectileT0009 : ProjectileTower
{

    /// <summary>
    /// This skips LookAtTarget, because the heal stays where it spawned and never turns toward
    /// anything.
    /// </summary>
    public override void Init(LifeBody parent, LifeBody t)
    {
        stat = parent.GetComponent<Tower>().stat.Copy();
        target = t;
        baseStat = stat;
        this.parent = parent;
        isInit = true;
        Destroy(gameObject, destoryTime);
    }

    /// <summary>
    /// The empty override keeps the projectile where it spawned, so it only affects bodies that are
    /// within its radius there.
    /// </summary>
    protected override void Move()
    {

    }

    protected override void ColliderEvent()
    {
        // This scans the player layer rather than the enemy layer, so it affects friendly bodies.
        // A hit effect is spawned for each collider found.
        Collider[] iColliders = Physics.OverlapSphere(transform.position, radius, LayerMaskCtrl.playerLM);
        foreach (Collider c in iColliders)
        {
            if (ATKEffectPre != null)
            {
                AddHitEffect(ATKEffectPre);
            }
            target = c.GetComponent<LifeBody>();
            SendMessageToTarget();
        }
    }

    protected override void SendMessageToTarget()
    {
        // Unlike the other attributes, an existing AttributeRecover is not extended; a body that
        // is already recovering is skipped.
        if (target != null && target.GetComponent<AttributeRecover>() == null)
        {
            target.gameObject.AddComponent<AttributeRecover>().Init(Recover());
        }
    }

    protected virtual int Recover()
    {
        // The heal amount is taken directly from the tower's ATK stat.
        return stat.ATK;
    }

    
}
