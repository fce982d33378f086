/*
 * A boss that randomly picks one of two melee animations and schedules AttackSphere after that
 * animation's wind-up. Both wind-ups are divided by the speed scale.
 */
using UnityEngine;

/// <summary>
/// 巨蜘蛛
/// </summary>
public class BossGiantSpider : Boss
{
    //不同攻击方式前摇时间
    protected float attackWaitTime01 = 0.33f;
    protected float attackWaitTime02 = 0.40f;

    #region 攻击部分
    protected override void Attack(float waitTimeMultiple = 2)
    {
        LookAtTarget(attackTarget.transform.position);
        // n is 0 or 1 with even odds.
        int n = Random.Range(0, 2);

        if (n == 0)
        {
            ATKAnim("attack01", 0.2f);
            // A larger speed scale shortens the wind-up. For example, 0.33s becomes 0.165s at
            // scale 2.
            Invoke("AttackSphere", attackWaitTime01 / baseStat.speedScale);
        }
        else
        {
            ATKAnim("attack02", 0.2f);
            Invoke("AttackSphere", attackWaitTime02 / baseStat.speedScale);
        }

    }
    #endregion
}
