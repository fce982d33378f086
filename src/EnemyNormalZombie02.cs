/*
 * A basic enemy with 20% more ATK and DEF.
 */
using UnityEngine;

public class EnemyNormalZombie02 : Enemy
{

    protected override void Init()
    {
        base.Init();
        stat.ATK += stat.ATK / 5;
        stat.DEF += stat.DEF / 5;
    }
}
