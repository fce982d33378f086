/*
 * A ranged enemy that spawns its projectile at firePoint after a delay. It holds at most one
 * pending projectile and discards it when hit.
 */
using UnityEngine;

public class EnemyRanged : Enemy
{
    protected Projectile projectile;
    public float waitTimeAttack = 0.5f;

    protected override void Attack(float waitTimeMultiple = 1)
    {
        if (projectile != null)
            Destroy(projectile.gameObject);
        ATKAnim("attack01", 0.2f);
        if (attackTarget == null)
        {
            state = CharState.Idle;
            return;
        }

        LookAtTarget(attackTarget.transform.position);
        // The delay is waitTimeAttack and is not scaled by speedScale.
        Invoke("CreateFire", waitTimeAttack);
    }



    protected virtual void CreateFire()
    {
        // The target is checked again because it can vanish during the delay.
        if (attackTarget == null)
        {
            return;
        }
        projectile = AddProjectile(firePoint.gameObject);
    }

    /// <summary>
    /// Being hit destroys any held projectile and cancels a pending CreateFire before the normal
    /// damage handling.
    /// </summary>
    protected override void UnderAttack(int atk, float hitRecover)
    {
        if (projectile != null)
            Destroy(projectile.gameObject);
        CancelInvoke("CreateFire");

        base.UnderAttack(atk, hitRecover);
    }
}
