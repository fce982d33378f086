/*
 * A stronger EnemyArmyStrong that starts running from farther away, runs faster and stacks its own
 * stat boosts on the parent's.
 */
using UnityEngine;

public class EnemyArmyStrong02 : EnemyArmyStrong
{
    protected override float runSpeed
    {
        get
        {
            return stat.moveSpeed + 1.0f;
        }
    }
    protected override void Init()
    {
        base.Init();
        disRun = 7;
        // The parent's boosts apply first, so the gains compound: HP 100 becomes 130, then 169.
        stat.HP += stat.HP / 10 * 3;
        stat.maxHP = stat.HP;
        stat.ATK += stat.ATK / 10;
        stat.DEF += stat.DEF / 10;
    }

}
