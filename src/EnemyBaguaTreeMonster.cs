/*
 * A tree monster with extra stats that adds a tower base where it dies.
 */
using UnityEngine;

public class EnemyBaguaTreeMonster : EnemyTreeMonster
{
    protected override void Init()
    {
        base.Init();
        // These gains compound with EnemyTreeMonster's own: ATK 100 becomes 110, then 121, and HP
        // 100 becomes 130, then 156.
        stat.ATK += stat.ATK / 10;
        stat.DEF += stat.DEF / 10;
        stat.HP += stat.HP / 5;
        stat.maxHP = stat.HP;
    }
    protected override void Death(float time)
    {
        // The tower base is placed before base.Death runs, while this object's position is still
        // valid.
        TowerCtrl.self.AddTowerBase(transform.position);
        base.Death(time);
    }
}
