/*
 * A melee enemy with extra ATK, DEF and HP that picks one of two attacks at random. It takes
 * damage with a floor of 1 and a stagger counter, and it cancels pending actions through the
 * overridable CancelInvokeByUnderAttack hook instead of naming AttackSphere.
 */
using UnityEngine;

public class EnemyTreeMonster : Enemy
{
    protected float attackTime01 = 0.2f;
    protected float attackTime02 = 0.5f;

    protected override void Init()
    {
        base.Init();
        stat.ATK += stat.ATK / 10;
        stat.DEF += stat.DEF / 5;
        // HP 100 becomes 130 and DEF 50 becomes 60.
        stat.HP += stat.HP / 10 * 3;
        stat.maxHP = stat.HP;
    }
    protected override void Attack(float waitTimeMultiple = 2)
    {

        LookAtTarget(attackTarget.transform.position);

        // Range(0, 11) gives 0 to 10, so attack01 is chosen 6 times in 11. Its delays of 0.2 and
        // 0.5 s ignore speedScale.
        if (Random.Range(0, 11) < 6)
        {
            ATKAnim("attack01", 0.2f);
            Invoke("AttackSphere", attackTime01);
        }
        else
        {
            ATKAnim("attack02", 0.2f);
            Invoke("AttackSphere", attackTime02);
        }
    }

    protected override void UnderAttack(int atk, float hitRecover)
    {
        paramATKTime = 0;

        charHUD.DisplayHP(true);
        currentCount--;
        // A stagger needs currentCount at zero and a hit that would not kill; it then refills the
        // counter from stat.underAttackCount.
        if (atk - baseStat.DEF < baseStat.HP && currentCount <= 0)
        {
            state = CharState.UnderAttack;
            if (soundUnderAttack != null)
            {
                audio.clip = soundUnderAttack;
                audio.Play();
            }

            charAnim.PlayAfterStop("underAttack");

            // Subclasses override this hook to choose which pending invokes a stagger cancels.
            CancelInvokeByUnderAttack();
            currentCount = stat.underAttackCount;
        }
        paramTime = Time.time;

        // Damage is atk minus DEF with a minimum of 1: atk 8 against DEF 20 still removes 1 HP.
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
}
