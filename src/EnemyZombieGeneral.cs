/*
 * A ranged enemy that creates its projectile at once but initialises it only after waitTimeAttack.
 * A stagger in that gap cancels initialisation, and EnemyRanged then destroys the uninitialised
 * projectile. Its HP and DEF are lowered and its ATK is raised.
 */
using UnityEngine;

public class EnemyZombieGeneral : EnemyRanged
{
    protected override void Attack(float waitTimeMultiple = 1)
    {
        if (soundAttack != null)
        {
            audio.clip = soundAttack;
            audio.Play();
        }

        ATKAnim("attack01", 0.2f);
        if (attackTarget == null)
        {
            state = CharState.Idle;
            return;
        }

        LookAtTarget(attackTarget.transform.position);

        // The projectile exists immediately, and only its launch is delayed, through
        // AddProjectile.
        CreateFire();
    }


    protected override void Init()
    {
        base.Init();
        // HP 100 becomes 60, DEF 40 becomes 30 and ATK 40 becomes 50.
        stat.HP -= stat.HP / 10 * 4;
        stat.maxHP = stat.HP;
        stat.DEF -= stat.DEF / 4;
        stat.ATK += stat.ATK / 4;
    }

    public override Projectile AddProjectile(GameObject posGO)
    {
        Projectile pro = KMTools.AddChild(posGO, projectilePre, true, true, false);
        // The projectile is reparented under ProjectileCtrl.self so it does not move with the fire
        // point.
        pro.transform.parent = ProjectileCtrl.self;

        Invoke("InitProjectile", waitTimeAttack);
        return pro;
    }

    /// <summary>
    /// It launches at whatever attackTarget is at that moment, then clears the reference so a later
    /// hit cannot destroy the launched projectile.
    /// </summary>
    protected virtual void InitProjectile()
    {
        if (projectile != null)
        {
            projectile.Init(this, attackTarget);
            projectile = null;
        }
    }

    protected override void CancelInvokeByUnderAttack()
    {
        CancelInvoke("InitProjectile");
    }
}
