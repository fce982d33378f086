/*
 * A boss projectile whose Update does nothing and that runs one collision check 0.1 s after Init.
 */
using UnityEngine;

public class ProjBossEmperor01 : ProjectileEnemy
{
    void Update()
    {
    }

    public override void Init(LifeBody parent, LifeBody t)
    {
        base.Init(parent, t);

        Invoke("ColliderEvent", 0.1f);
    }

    protected override void ColliderEvent()
    {
        base.ColliderEvent();
    }
}
