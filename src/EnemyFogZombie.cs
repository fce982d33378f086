/*
 * A ranged enemy with half the usual HP that plays an attack sound and fires through EnemyRanged's
 * delayed CreateFire.
 */
using UnityEngine;

public class EnemyFogZombie : EnemyRanged
{
    protected override void Attack(float waitTimeMultiple = 1)
    {
        // Only one projectile is kept pending: a new attack destroys the previous one.
        if (projectile != null)
            Destroy(projectile.gameObject);
        if (soundAttack != null)
        {
            audio.clip = soundAttack;
            audio.Play();
        }
        ATKAnim("attack01", 0.2f);
        // The sound and animation have already started when a missing target sends the enemy back
        // to Idle.
        if (attackTarget == null)
        {
            state = CharState.Idle;
            return;
        }

        LookAtTarget(attackTarget.transform.position);

        Invoke("CreateFire", waitTimeAttack);
    }

    protected override void Init()
    {
        base.Init();
        // HP 100 becomes 50 and DEF 50 becomes 45.
        stat.HP /=  2;
        stat.ATK += stat.ATK / 10;
        stat.DEF -= stat.DEF / 10;
        stat.maxHP = stat.HP;
    }
}
