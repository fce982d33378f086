/*
 * A boss whose attack depends on which quarter its HP fraction falls in. From highest to lowest
 * HP, it makes two sphere hits, a ranged shot from proPoint, a double-damage sphere hit, and a
 * lunge that pushes its rigidbody forward before a sphere hit. Some phases change stat.ATK or
 * stat.ATKRange, and those values persist afterwards. UnderAttack is overridden so the boss is
 * staggered only after a set number of hits.
 */
using UnityEngine;

/// <summary>
/// 变异系
/// </summary>
public class BossZombieStrong : Boss
{
    protected Projectile projectile;
    public Transform proPoint;
   
    protected int atk02;
    public float attackMoveForce = 30;
    //不同攻击方式的等待时间
    protected float attackWaitTime01 = 1f;
    protected float attackWaitTime02 = 1.58f;
    protected float attackWaitTime03 = 0.875f;
    protected float attackWaitTime04 = 1f;
    protected float attackWaitTime05 = 0.6f;

    protected float attackJumpTime = 0.5f;

    protected override void Init()
    {
        base.Init();
        // Double the starting ATK, computed once and written to stat.ATK in the 25–50% phase.
        atk02 = stat.ATK * 2;
    }

    #region 攻击部分
    protected override void Attack(float waitTimeMultiple = 2)
    {
        LookAtTarget(attackTarget.transform.position);
        if (baseStat.HPPercent > 0.75f)
        {
            ATKAnim("attack01", 0.2f);
            Invoke("AttackSphere", attackWaitTime01 / baseStat.speedScale);
            Invoke("AttackSphere", attackWaitTime02 / baseStat.speedScale);
        }
        else if (baseStat.HPPercent > 0.5f)
        {
            stat.ATKRange = 2.5f;
            ATKAnim("attack02", 0.2f);
            Invoke("CreateFire", attackWaitTime03 / baseStat.speedScale);
        }
        else if (baseStat.HPPercent > 0.25f)
        {
            ATKAnim("attack03", 0.2f);
            stat.ATK = atk02;
            Invoke("AttackSphere", attackWaitTime04 / baseStat.speedScale);
        }
        else
        {
            stat.ATKRange = 4;
            ATKAnim("attack04", 0.2f);
            // The lunge delay is not divided by the speed scale, unlike the AttackSphere delays
            // around it.
            Invoke("AddForce", attackJumpTime);
            Invoke("AttackSphere", attackWaitTime05 / baseStat.speedScale);
        }

    }

    protected override void CancelInvokeByUnderAttack()
    {
        CancelInvoke("AddForce");
        // Drops the pending lunge first, then lets the base class cancel the rest.
        base.CancelInvokeByUnderAttack();
    }

    void AddForce()
    {
        // Adds 30 units per second along the boss's facing to its current velocity, using the
        // default attackMoveForce.
        rigidbody.velocity += attackMoveForce * transform.forward;//速度
    }
    #endregion

    #region 攻击生成
    void CreateFire()
    {
        if (attackTarget == null) return;
        projectile = AddProjectile(proPoint.gameObject);       
    }
    #endregion

    protected override void UnderAttack(int atk, float hitRecover)
    {
        paramATKTime = 0;

        charHUD.DisplayHP(true);
        if (state != CharState.UnderAttack)
        {
            // The count drops by one per hit taken while the boss is not already staggered. With a
            // count of 3, the third such hit reaches 0 and can trigger a stagger.
            currentCount--;
        }
        int reAtk = atk - baseStat.DEF;
        // A stagger needs the counter to be used up and the hit to be non-lethal, meaning damage
        // after DEF is below current HP. The counter is then refilled from underAttackCount.
        if (reAtk < baseStat.HP && currentCount <= 0)
        {
            state = CharState.UnderAttack;
            if (soundUnderAttack != null)
            {              
                audio.clip = soundUnderAttack;
                audio.Play();
            }
            UnderAttackTime(hitRecover);
            paramTime = Time.time;
            charAnim.PlayAfterStop("underAttack");
            CancelInvokeByUnderAttack();
            currentCount = stat.underAttackCount;
        }
        // Every hit removes at least 1 HP. For example, atk 5 against DEF 8 gives -3, so 1 HP is
        // removed and 1 is shown.
        if (reAtk > 0)
        { baseStat.HP -= reAtk; }
        else
        { baseStat.HP--; reAtk = 1; }

        if (baseStat.HP <= 0)
        { state = CharState.Death; Death(1.6f); }

        charHUD.ShowUnderAttackHUD(reAtk);
    }

    protected override void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(firePoint.position, radius);

        Gizmos.DrawWireSphere(proPoint.position, 0.1f);
    }

}
