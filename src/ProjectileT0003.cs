/*
 * Ice projectile. On hit it applies or extends AttributeIce on every LifeBody on the enemy layer
 * within three times its radius of the target, including the target itself, then defers to the
 * inherited hit handling. The freeze chance, freeze length and slow all grow with tower level.
 */
using UnityEngine;

public class ProjectileT0003 : ProjectileTower
{
    protected override void SendMessageToTarget()
    {
        if (target != null)
        {
            Collider[] iColliders = Physics.OverlapSphere(target.transform.position, radius * 3.0f, LayerMaskCtrl.enemyLM);
            foreach (Collider c in iColliders)
            {
                LifeBody iLifeBody = c.GetComponent<LifeBody>();
                if (iLifeBody != null)
                {
                    if (iLifeBody.gameObject.GetComponent<AttributeIce>() == null)
                    {
                        // Odds, FreezeTime and SlowDown are recomputed for each body, but they
                        // depend only on stat, so each body receives the same values.
                        iLifeBody.gameObject.AddComponent<AttributeIce>().Init(stat.statTime, Odds(), FreezeTime(), SlowDown());
                    }
                    else
                    {
                        iLifeBody.gameObject.GetComponent<AttributeIce>().Append(stat.statTime, Odds(),FreezeTime(), SlowDown());
                    }
                }
            }
            
            base.SendMessageToTarget();
        }
    }

    protected virtual int Odds()
    {
        // Level 3 gives (3 + 1) * 5 = 20.
        return (stat.level + 1) * 5;
    }

    protected virtual float FreezeTime()
    {
        // Level 2 gives 2 * 0.3 + 1 = 1.6.
        return stat.level * 0.3f + 1;
    }

    protected virtual float SlowDown()
    {
        // Every level below 6 gives a flat 0.5. From level 6 the value becomes level-based: level
        // 6 gives 0.55 and level 8 gives 0.65.
        return stat.level < 6 ? 0.5f : stat.level * 0.05f + 0.25f;
    }
}
