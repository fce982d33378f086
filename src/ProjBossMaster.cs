/*
 * A boss projectile that sets itself up without calling base.Init. It runs one collision check 0.4
 * s after setup and is destroyed after destoryTime.
 */
using UnityEngine;

public class ProjBossMaster : ProjectileEnemy
{

    void Update()
    {
    }

    public override void Init(LifeBody parent, LifeBody t)
    {
        this.target = t;
        // parent must carry an Enemy component; the projectile uses a copy of that enemy's stat.
        this.eStat = parent.GetComponent<Enemy>().stat.Copy();
        this.baseStat = this.eStat;
        this.parent = parent;
        this.isInit = true;

        this.targetLM = parent.targetLM;

        Destroy(gameObject, destoryTime);
        Invoke("ColliderEvent", 0.4f);
    }
}
