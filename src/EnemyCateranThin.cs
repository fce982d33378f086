/*
 * A melee enemy that picks one of two attacks at random, with the hit's timing scaled by attack
 * speed. Its damage, stagger and death handling mirror EnemyCateran's.
 */
using UnityEngine;

public class EnemyCateranThin : Enemy
{
    protected float attackWaitTime01 = 0.75f;
    protected float attackWaitTime02 = 0.75f;

    protected override void Attack(float waitTimeMultiple = 2)
    {

        LookAtTarget(attackTarget.transform.position);

        // Random.Range(0, 11) yields 0 to 10, giving attack01 6 chances in 11. Both delays are
        // divided by speedScale, so 0.75 at scale 1.5 becomes 0.5 s.
        if (Random.Range(0, 11) < 6)
        {
            ATKAnim("attack01", 0.2f);
            Invoke("AttackSphere", attackWaitTime01 / baseStat.speedScale);
        }
        else
        {
            ATKAnim("attack02", 0.2f);
            Invoke("AttackSphere", attackWaitTime02 / baseStat.speedScale);
        }
    }

    protected override void UnderAttack(int atk, float hitRecover)
    {
        paramATKTime = 0;

        charHUD.DisplayHP(true);
        // A stagger happens only when the counter reaches zero and the hit leaves HP above zero;
        // the counter then refills from stat.underAttackCount.
        currentCount--;
        if (atk - baseStat.DEF < baseStat.HP && currentCount <= 0)
        {
            state = CharState.UnderAttack;

            if (soundUnderAttack != null)
            {
                audio.clip = soundUnderAttack;
                audio.Play();
            }

            charAnim.PlayAfterStop("underAttack");
            CancelInvoke("AttackSphere");
            currentCount = stat.underAttackCount;
        }
        paramTime = Time.time;

        // A hit that fails to beat DEF still costs 1 HP.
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
