/*
 * A scene-wide spawner that turns stat records into enemies and bosses by cloning the prefab whose
 * strKey matches, placing the clone and initialising it. It then boosts the stat record according
 * to GM.difficulty. On Normal or Hard it may spawn a boosted duplicate of each regular enemy.
 * Every spawned unit is kept in enemys.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyCtrl : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; if several EnemyCtrl exist, the last one to wake is the one stored.
    /// </summary>
    public static EnemyCtrl self;

    public List<Enemy> allEnemyPre = new List<Enemy>();

    public List<Boss> allBossPre = new List<Boss>();


    public List<Enemy> enemys = new List<Enemy>();

    void Awake()
    {
        self = GetComponent<EnemyCtrl>();
    }

    /// <summary>
    /// Returns the first prefab whose strKey matches, or null. On null, CreateEnemy spawns nothing
    /// and returns null.
    /// </summary>
    public Enemy FindEnemyPreByStat(string strKey)
    {
        for (int i = 0; i < allEnemyPre.Count; i++)
        {
            if (allEnemyPre[i].strKey == strKey)
            {
                return allEnemyPre[i];
            }
        }
        return null;
    }

    public Enemy CreateEnemy(StatEnemy s, Vector3 pos)
    {
        Enemy prefab = FindEnemyPreByStat(s.strKey);
        if (prefab != null)
        {
            Enemy enemy = KMTools.AddChild(gameObject, prefab, true, false);
            enemy.transform.position = pos;

            // Init receives s before StatStrengthen below changes it in place.
            enemy.Init(s, GM.GetStatLevel());

            if (GM.difficulty == Difficulty.Hard)
            {

                StatStrengthen(s);
                // On Hard the duplicate roll is KMTools.OddsByInt(30); on Normal it is
                // OddsByInt(60). Other difficulties neither boost nor duplicate.
                if (KMTools.OddsByInt(30))
                {
                    // The duplicate is cloned and registered before the original is added to
                    // enemys.
                    CopyEnemy(enemy, pos);
                }
            }
            else if (GM.difficulty == Difficulty.Normal)
            {
                StatStrengthen(s);
                if (KMTools.OddsByInt(60))
                {
                    CopyEnemy(enemy, pos);
                }
            }
            enemys.Add(enemy);
            return enemy;
        }
        return null;
    }


    protected Boss FindBossByStrKey(string strkey)
    {
        foreach (Boss b in allBossPre)
        {
            if (b.strKey == strkey)
            {
                return b;
            }
        }
        return null;
    }



    /// <summary>
    /// Works like CreateEnemy, but looks in allBossPre, calls Init without a stat level and never
    /// duplicates.
    /// </summary>
    public Boss CreateBoss(StatEnemy s, Vector3 pos)
    {

        Boss prefab = FindBossByStrKey(s.strKey);

        if (prefab != null)
        {
            Boss boss = KMTools.AddChild(gameObject, prefab, true, false);
            boss.transform.position = pos;

            boss.Init(s);
            if (GM.difficulty == Difficulty.Hard)
            {

                StatStrengthen(s);
            }
            else if (GM.difficulty == Difficulty.Normal)
            {
                StatStrengthen(s);
            }
            enemys.Add(boss);
            return boss;
        }

        return null;
    }
    /// <summary>
    /// Changes s in place. On Normal: ATK 100 becomes 105, DEF 50 becomes 55, HP 200 becomes 200
    /// and then 220, and EXP 10 becomes ceil(14) = 14. On Hard the same values become 110, 60 and
    /// 240, and EXP becomes 18.
    /// </summary>
    public void StatStrengthen(StatEnemy s)
    {
        if (GM.difficulty == Difficulty.Normal)
        {
            s.ATK += s.ATK / 20;
            s.DEF += s.DEF / 10;
            s.HP += s.HP / 10;
            s.maxHP = s.HP;
            s.hitRecover += s.hitRecover / 6.0f;
            s.moveSpeed += s.moveSpeed / 10.0f;
            s.EXP = Mathf.CeilToInt(s.EXP * 1.4f);
            s.copper = Mathf.CeilToInt(s.copper * 1.4f);
            s.underAttackCount += 2;
        }
        else if (GM.difficulty == Difficulty.Hard)
        {

            s.ATK += s.ATK / 10;
            s.DEF += s.DEF / 5;
            s.HP += s.HP / 5;
            s.maxHP = s.HP;
            s.hitRecover += s.hitRecover / 2.0f;
            s.moveSpeed += s.moveSpeed / 8.0f;
            s.EXP = Mathf.CeilToInt(s.EXP * 1.8f);
            s.copper = Mathf.CeilToInt(s.copper * 1.8f);
            s.underAttackCount += 4;
        }
    }


    /// <summary>
    /// Clones the live enemy rather than its prefab. It initialises the clone with a fresh copy of
    /// that enemy's stat, boosts the copy afterwards and counts the clone in GUICtrl's enemy total.
    /// </summary>
    protected virtual void CopyEnemy(Enemy baseEnemy, Vector3 pos)
    {
        Enemy copy = KMTools.AddChild(gameObject, baseEnemy, true, false);

        StatEnemy s = baseEnemy.stat.Copy();

        copy.Init(s, GM.GetStatLevel());

        StatStrengthen(s);

        copy.transform.position = pos;
        enemys.Add(copy);

        GUICtrl.self.enemyAmount++;
    }
}
