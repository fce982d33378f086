/*
 * Base for tower projectiles. Init copies the firing tower's stats, turns toward the target and
 * schedules its own destruction after destoryTime. ColliderEvent then treats every enemy-layer
 * collider within radius as a hit. Subclasses change what SendMessageToTarget does with each hit.
 */
using UnityEngine;

public class ProjectileTower : Projectile
{
    protected StatTower stat;
    public GameObject ATKEffectPre;

    public override void Init(LifeBody parent, LifeBody t)
    {
        // t must be non-null, because its transform is read two lines later.
        stat = parent.GetComponent<Tower>().stat.Copy();
        LookAtTarget(t.transform.position);
        target = t;
        baseStat = stat;
        this.parent = parent;
        isInit = true;
        Destroy(gameObject, destoryTime);
    }

    protected override void ColliderEvent()
    {
        // Every overlapping collider becomes target in turn, so one check can hit several enemies.
        // Each one also spawns a hit effect when ATKEffectPre is set.
        Collider[] iColliders = Physics.OverlapSphere(transform.position, radius, LayerMaskCtrl.enemyLM);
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
}
