/*
 * A heavy melee enemy whose attack depends on its remaining HP fraction, falling through four
 * phases: a double hit, a projectile, a single hit, and a lunge with a wider reach. When hit, it
 * staggers only after several hits and cancels every pending hit, projectile and lunge.
 */
using UnityEngine;

public class EnemyZombieStrong : Enemy
{
    protected Projectile projectile;
    public Transform proPoint;
    public float attackMoveForce = 30.0f;
    protected float attackWaitTime01 = 1.0f;
    protected float attackWaitTime02 = 1.58f;
    protected float attackWaitTime03 = 0.875f;
    protected float attackWaitTime04 = 1.0f;
    protected float attackWaitTime05 = 0.6f;
    protected float attackJumpTime = 0.5f;

    protected override void Init()
    {
        base.Init();
        stat.ATK += stat.ATK / 4;
        stat.DEF += stat.DEF / 4;
        stat.HP += stat.HP / 2;
        stat.maxHP = stat.HP;
    }
    protected override void Attack(float waitTimeMultiple = 2)
    {
        LookAtTarget(attackTarget.transform.position);

        // Phases go by HPPercent: above 0.75, above 0.5, above 0.25, then the rest. At 0.6 it
        // throws a projectile.
        if (baseStat.HPPercent > 0.75f)
        {
            ATKAnim("attack01", 0.2f);
            // The two hits land 1.0 and 1.58 s after the attack starts at speedScale 1, so one
            // attack can strike twice.
            Invoke("AttackSphere", attackWaitTime01 / baseStat.speedScale);
            Invoke("AttackSphere", attackWaitTime02 / baseStat.speedScale);
        }
        else if (baseStat.HPPercent > 0.50f)
        {
            // ATKRange stays at 2.5 until the last phase sets it to 4.0; no branch restores the
            // earlier value.
            stat.ATKRange = 2.5f;
            ATKAnim("attack02", 0.2f);
            Invoke("CreateFire", attackWaitTime03 / baseStat.speedScale);
        }
        else if (baseStat.HPPercent > 0.25f)
        {
            ATKAnim("attack03", 0.2f);
            Invoke("AttackSphere", attackWaitTime04 / baseStat.speedScale);
        }
        else
        {
            stat.ATKRange = 4.0f;
            ATKAnim("attack04", 0.2f);
            // The lunge push fires after an unscaled 0.5 s, while the hit delay is divided by
            // speedScale.
            Invoke("AddForce", attackJumpTime);
            Invoke("AttackSphere", attackWaitTime05 / baseStat.speedScale);
        }
    }

    void AddForce()
    {
        // Adds a push along the facing direction to the current velocity rather than replacing it.
        rigidbody.velocity += attackMoveForce * transform.forward;
    }
    void CreateFire()
    {
        if (attackTarget == null)
        {
            return;
        }
        projectile = AddProjectile(proPoint.gameObject);
    }

    protected override void UnderAttack(int atk, float hitRecover)
    {
        paramATKTime = 0;

        charHUD.DisplayHP(true);
        // Hits taken while already staggered do not count toward the next stagger.
        if (state != CharState.UnderAttack)
            currentCount--;
        if (atk - baseStat.DEF < baseStat.HP && currentCount <= 0)
        {
            state = CharState.UnderAttack;

            if (soundUnderAttack != null)
            {
                audio.clip = soundUnderAttack;
                audio.Play();
            }


            // Unlike the other enemies, paramTime and UnderAttackTime change only when a stagger
            // starts.
            UnderAttackTime(hitRecover);

            paramTime = Time.time;


            charAnim.PlayAfterStop("underAttack");
            CancelInvoke("AttackSphere");
            CancelInvoke("CreateFire");
            CancelInvoke("AddForce");
            currentCount = stat.underAttackCount;
        }

        // Damage has a floor of 1, so a hit that fails to beat DEF still removes 1 HP.
        int hurt = atk - baseStat.DEF;
        if (hurt > 0)
            baseStat.HP -= hurt;
        else
        {
            baseStat.HP -= 1;
            hurt = 1;
        }

        if (baseStat.HP <= 0)
        {
            state = CharState.Death;
            Death(1.6f);
        }

        charHUD.ShowUnderAttackHUD(hurt);
    }

    /// <summary>
    /// Draws the melee hit sphere at firePoint and a small marker at the projectile spawn point.
    /// </summary>
    protected override void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(firePoint.position, radius);
        Gizmos.DrawWireSphere(proPoint.position, 0.1f);
    }
}
