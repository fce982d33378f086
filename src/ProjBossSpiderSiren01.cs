/*
 * A lingering boss attack that checks for collisions from the moment of Init and then every 0.3 s
 * until destroyed. Each hit adds or extends a poison effect before dealing damage with halved ATK.
 */
using UnityEngine;

public class ProjBossSpiderSiren01 : ProjectileEnemy
{


    void Update()
    {
    }

    public override void Init(LifeBody parent, LifeBody t)
    {
        this.target = t;
        this.eStat = parent.GetComponent<Enemy>().stat.Copy();
        this.baseStat = this.eStat;
        this.parent = parent;
        this.isInit = true;


        this.targetLM = parent.targetLM;

        baseStat.ATK /= 2;
        Destroy(gameObject, destoryTime);
        // The first check runs at once, then every 0.3 s, until Destroy removes the object after
        // destoryTime.
        InvokeRepeating("ColliderEvent", 0.0f, 0.3f);
    }

    protected override void SendMessageToTarget()
    {
        // The caster is skipped so the attack never poisons its own boss.
        if (target != null && target != parent)
        {
            // A new target gets an AttributePoison component; a target that already has one has
            // the effect appended instead.
            if (target.gameObject.GetComponent<AttributePoison>() == null)
                target.gameObject.AddComponent<AttributePoison>().Init(10, eStat.DEF / 2, eStat.ATK / 2);
            else
                target.gameObject.GetComponent<AttributePoison>().Append(10, eStat.DEF / 2, eStat.ATK / 2);

            target.UnderAttackByPro(this);
        }
    }


}
