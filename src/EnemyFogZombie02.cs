/*
 * A fog zombie with doubled ATK and a fifth more HP.
 */
using UnityEngine;

public class EnemyFogZombie02 : EnemyFogZombie
{
    protected override void Init()
    {
        base.Init();
        stat.ATK *= 2;
        // This applies to the already halved HP: 100 becomes 50, then 60.
        stat.HP += stat.HP / 5;
        stat.maxHP = stat.HP;
    }
}
