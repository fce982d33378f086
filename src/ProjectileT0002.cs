/*
 * Fire projectile. On hit it damages the target, then sets fire to every LifeBody on the enemy
 * layer within three times its own radius of the target, before the inherited hit handling runs.
 * The burn damage and interval scale with the tower's stats.
 */
using UnityEngine;

public class ProjectileT0002 : ProjectileTower
{
    protected override void SendMessageToTarget()
    {
    
        if (target != null)
        {
            target.UnderAttackByPro(this);
            Collider[] iColliders = Physics.OverlapSphere(target.transform.position, radius * 3.0f, LayerMaskCtrl.enemyLM);
            foreach(Collider c in iColliders)
            {
                LifeBody iLifeBody = c.GetComponent<LifeBody>();
                if(iLifeBody != null)
                {
                    // A body gets at most one AttributeFire from this projectile; if it is already
                    // burning, the existing component is extended with Append instead.
                    if(iLifeBody.gameObject.GetComponent<AttributeFire>() == null)
                    {
                        iLifeBody.gameObject.AddComponent<AttributeFire>().Init(stat.statTime, FireATK(), Frequency());
                    }
                    else
                    {
                        iLifeBody.gameObject.GetComponent<AttributeFire>().Append(stat.statTime, FireATK(), Frequency());
                    }
                }
            }
            base.SendMessageToTarget();
        }
    }

    protected virtual int FireATK()
    {
        // Integer division rounds the third down, so ATK 10 gives 10 - 3 = 7.
        return stat.ATK - stat.ATK / 3;
    }

    protected virtual float Frequency()
    {
        // This drops by 0.2 per level, so level 5 gives 3.0.
        return 4 - stat.level * 0.2f;
    }
}
