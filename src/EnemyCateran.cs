/*
 * A melee enemy that picks one of two attacks at random and schedules the hit after a fixed delay
 * for each. It takes damage with a minimum of 1, staggers only after several hits, and dies at
 * zero HP.
 */
using UnityEngine;

public class EnemyCateran : Enemy
{

    public float headAttackWaitTime = 1.0f;
    public float swordAttackWaitTime = 0.6f;

    protected override void Attack(float waitTimeMultiple = 2)
    {

        LookAtTarget(attackTarget.transform.position);

        // Random.Range(0, 11) returns 0 to 10, so attack01 is chosen with 6 chances in 11. Its
        // delays are not scaled by speedScale.
        if (Random.Range(0, 11) < 6)
        {
            ATKAnim("attack01", 0.2f);
            Invoke("AttackSphere", headAttackWaitTime);
        }
        else
        {
            ATKAnim("attack02", 0.2f);
            Invoke("AttackSphere", swordAttackWaitTime);
        }
    }

    protected override void UnderAttack(int atk, float hitRecover)
    {
        paramATKTime = 0;

        charHUD.DisplayHP(true);
        // currentCount counts down hits until the next stagger. A stagger needs the counter at
        // zero and a hit that would not kill, and it resets the counter to stat.underAttackCount.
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
            // A stagger cancels the pending hit so an interrupted attack deals no damage.
            CancelInvoke("AttackSphere");
            currentCount = stat.underAttackCount;
        }
        paramTime = Time.time;

        // Damage is atk minus DEF, with a floor of 1: atk 10 against DEF 15 still removes 1 HP and
        // shows 1.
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
