/*
 * Base for enemy projectiles. At spawn it takes a copy of the shooter's stats and the shooter's
 * target layer mask, then schedules its own destruction. On collision it damages each LifeBody
 * found in the overlap sphere, skipping the shooter, and destroys itself.
 */
using UnityEngine;

public class ProjectileEnemy : Projectile
{
    protected StatEnemy eStat;
    protected int targetLM;

    public override void Init(LifeBody parent, LifeBody t)
    {
        target = t;
        // Copying the stats fixes the values at spawn time, so a later change to the shooter's ATK
        // does not affect a projectile already fired.
        eStat = parent.GetComponent<Enemy>().stat.Copy();
        baseStat = eStat;
        this.parent = parent;
        isInit = true;
        targetLM = parent.targetLM;
        Destroy(gameObject, destoryTime);
    }

    protected override void ColliderEvent()
    {
        Collider[] colliders = Physics.OverlapSphere(transform.position, radius, targetLM);
        foreach (Collider c in colliders)
        {
            target = c.GetComponent<LifeBody>();
            SendMessageToTarget();           
        }
    }

    protected override void SendMessageToTarget()
    {
        if (target != null && target != parent)
        {
            target.UnderAttackByPro(this);
        }
        
        // Destroy takes effect at the end of the frame, so the remaining colliders from the same
        // overlap check are still processed.
        Destroy(gameObject);

    }    

}
