/*
 * A homing carrier that moves along the ground toward its target and spawns a projectile every
 * timeCreateDis seconds. Each spawned projectile has the same parent and target. The carrier
 * removes itself when the target or its parent is gone.
 */
using UnityEngine;

public class ProjFollowCreate : ProjectileEnemy
{
    public Projectile projPre;
    public float timeCreateDis = 1.8f;

    void Update()
    {
        if (!isInit) return;
        Move();
    }

    public override void Init(LifeBody parent, LifeBody t)
    {
        base.Init(parent, t);
        // The first projectile is spawned immediately, then one every 1.8 s by default.
        InvokeRepeating("CreateFire", 0.0f, timeCreateDis);
    }

    protected void CreateFire()
    {
        if (parent == null)
        {
            Destroy(gameObject);
            return;
        }

        // The new projectile is reparented under ProjectileCtrl.self so it no longer moves with
        // this carrier.
        Projectile pro = KMTools.AddChild(gameObject, projPre, true, true, false);
        pro.transform.parent = ProjectileCtrl.self;
        pro.Init(parent, target);
    }

    protected override void Move()
    {
        if (target != null)
        {
            Vector3 targetPos = target.transform.position;
            // The target is looked at at the carrier's own height, so it turns and moves only
            // horizontally.
            targetPos.y = transform.position.y;
            transform.LookAt(targetPos);
            transform.position += transform.forward * speed * Time.deltaTime;
        }
        else
        {
            // With the target gone, spawning stops and the carrier is destroyed.
            CancelInvoke("CreateFire");
            Destroy(gameObject);
        }
    }

    

}
