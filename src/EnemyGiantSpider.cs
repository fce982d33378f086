/*
 * A melee enemy with 50% more HP and 10% more ATK that picks one of two attacks at random. Each
 * attack has its own speed-scaled hit delay.
 */
using UnityEngine;

public class EnemyGiantSpider : Enemy
{
    protected float attackWaitTime01 = 0.33f;
    protected float attackWaitTime02 = 0.4f;

    protected override void Init()
    {
        base.Init();
        stat.HP += stat.HP / 2;
        stat.maxHP = stat.HP;
        stat.ATK += stat.ATK / 10;
    }
    protected override void Attack(float waitTimeMultiple = 2)
    {
        LookAtTarget(attackTarget.transform.position);
        // Random.Range(0, 2) yields only 0 or 1, so each attack has an even chance.
        int index = Random.Range(0, 2);
        if (index == 0)
        {
            ATKAnim("attack01", 0.2f);
            // At speedScale 1 the hit lands 0.33 s after attack01 starts and 0.4 s after attack02
            // starts.
            Invoke("AttackSphere", attackWaitTime01 / baseStat.speedScale);
        }
        else
        {
            ATKAnim("attack02", 0.2f);
            Invoke("AttackSphere", attackWaitTime02 / baseStat.speedScale);
        }
    }
}
