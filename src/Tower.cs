/*
 * Player-built tower that fires projectiles at enemies for a limited lifetime. Start adds the
 * build animation and invokes Init half a second later; Update and UnderAttackByPro do nothing
 * while isInit is false. Init loads stats from GM by strKey and registers the tower with
 * TowerCtrl, while Death unregisters it and adds the shrink effect. Each frame UpdateState handles
 * death, lifetime, target loss and range, and fires when IsATKTime allows.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(TowerHUD))]
[RequireComponent(typeof(CapsuleCollider))]
public class Tower : LifeBody
{
    public string strKey = string.Empty;
    public Transform firePoint;
    protected float startTime;
    private TowerCtrl mCtrl;
    public StatTower stat = new StatTower();
    private Renderer[] renderers;
    public AudioClip soundATK;

    /// <summary>
    /// The TowerCtrl singleton is cached on first access.
    /// </summary>
    protected TowerCtrl ctrl
    {
        get
        {
            if (mCtrl == null)
            {
                mCtrl = TowerCtrl.self;
            }
            return mCtrl;
        }
    }

    /// <summary>
    /// The child renderers are collected once and reused for SetColor.
    /// </summary>
    public Renderer[] child
    {
        get
        {
            if (renderers == null)
            {
                renderers = gameObject.GetComponentsInChildren<Renderer>();
            }
            return renderers;
        }
    }

    void Start()
    {
        gameObject.AddComponent<EffectTowerBuild>();
        // Invoke calls Init by name after a delay, and the build animation plays during that half
        // second.
        Invoke("Init", 0.5f);
    }

    void Update()
    {
        if (isInit)
        {
            UpdateState();
        }
    }

    protected override void UpdateState()
    {

        if (state == CharState.Death)
        {
            Death(2);
            return;
        }

        // At zero HP the state switches to Death, and the Death branch above handles it on the
        // next frame.
        if (baseStat.HP <= 0)
        {
            state = CharState.Death;
            return;
        }

        Timing();

        if (attackTarget != null)
        {
            // A dead target is dropped and the tower goes idle, so SearchTarget picks a new one
            // next frame.
            if (attackTarget.state == CharState.Death)
            {
                attackTarget = null;
                state = CharState.Idle;
                return;
            }
            if (state == CharState.Attack)
            {
                if (IsInATKRange())
                {
                    if (IsATKTime())
                    {
                        Attack(2f);

                        // paramTime is set to the time of this shot.
                        paramTime = Time.time;
                    }
                }
                else
                {
                    if (charAnim.animation != null)
                    {
                        charAnim.RePlaceAnim("idle", 0.8f);
                    }

                    // The target has left range: the tower drops it and plays idle, and the next
                    // frame searches again.
                    attackTarget = null;

                }
            }
            else
            {
                // A new target first switches the state to Attack, and the first shot comes on a
                // later frame.
                state = CharState.Attack;
            }
        }
        else
        {
            if (charAnim.animation != null)
            {
                charAnim.RePlaceAnim("idle", 0.8f);
            }
            SearchTarget();
        }
    }

    protected override void Init()
    {
        startTime = Time.time;
        // stat is replaced with the entry GM holds for strKey, and maxHP is set from its starting
        // HP.
        stat = GM.FindTowerStat(strKey);
        baseStat = stat;
        stat.maxHP = stat.HP;
        ctrl.towersInScene.Add(this);
        base.Init();
    }

    protected void Timing()
    {
        charHUD.ChangeTTL(TTLPercent());
        // Time past lifeTime kills the tower; the HUD bar above shows the remaining share.
        if (Time.time - startTime > stat.lifeTime)
        {
            Death(2f);
        }
    }

    protected override void Attack(float waitTimeMultiple = 2f)
    {
        if (attackTarget == null)
        {
            state = CharState.Idle;
            return;
        }

        if (projectilePre)
        {
            if (soundATK != null)
            {
                audio.clip = soundATK;
                audio.Play();
            }


            if (charAnim != null)
            {
                // The target's height is replaced with the model's own, so the model turns only
                // around the vertical axis.
                Vector3 iVec = attackTarget.transform.position;
                iVec.y = charAnim.transform.position.y;
                charAnim.transform.LookAt(iVec);
                if (charAnim.animation != null)
                {
                    charAnim.RePlaceAnim("attack", 0.2f);
                }
            }
            AddProjectile(firePoint.gameObject);
     
        }
    }

    protected override void Death(float deathTime = 1f)
    {
        ctrl.PlayAudio("Tower_Disappear");
        ctrl.towersInScene.Remove(this);
        gameObject.AddComponent<EffectTowerDead>();
        // The death time is always 2, whatever value is passed in.
        base.Death(2f);
    }


    public void ExternalInit()
    {
        Init();
    }

    public void SetColor(Color col)
    {
        for (int i = 0; i < child.Length; i++)
        {

            // Only renderers using this shader get the rim colour and a rim power of 1. Reading
            // .material gives each renderer its own material instance, so only this tower changes.
            if (child[i].material.shader.name == "Hedgehog Team/Rim")
            {

                child[i].renderer.material.SetColor("_RimColor", col);
                child[i].renderer.material.SetFloat("_RimPower", 1f);

            }
        }
    
    }

    /// <summary>
    /// The search takes the first enemy, in EnemyCtrl list order, that is not null, not dead and
    /// within attack range. If none qualifies, attackTarget is returned unchanged.
    /// </summary>
    protected override LifeBody SearchTarget()
    {
        List<Enemy> iEnemys = EnemyCtrl.self.enemys;
        for (int i = 0; i < iEnemys.Count; i ++ )
        {
            if (iEnemys[i] == null)
            {
                continue;
            }
            if (IsInATKRange(iEnemys[i].gameObject) && iEnemys[i].state != CharState.Death)
            {
                attackTarget = iEnemys[i];
                state = CharState.Attack;
                return attackTarget;
            }
        }
        return attackTarget;

    }

    /// <summary>
    /// This takes the first living enemy collider in range that is not the current target. If none
    /// is found, the current target is kept.
    /// </summary>
    protected virtual void NextTartet()
    {
        Collider[] iColliders = Physics.OverlapSphere(transform.position, stat.ATKRange, LayerMaskCtrl.enemyLM);
        foreach (Collider c in iColliders)
        {
            Enemy e = c.GetComponent<Enemy>();
            if (e != null && e != attackTarget && e.state != CharState.Death)
            {
                attackTarget = e;
                return;
            }
        }
    }

    public virtual void ChangeTarget(LifeBody t)
    {
        // t must be non-null, and a target outside attack range is ignored.
        if (IsInATKRange(t.gameObject))
        {
            attackTarget = t;
        }
    }

    public override void UnderAttackByPro(Projectile pro)
    {
        if (!isInit)
        {
            return;
        }
        base.UnderAttackByPro(pro);

    }

    public float TTLPercent()
    {
        // With lifeTime 30 and 6 seconds elapsed this gives 24 / 30 = 0.8; the value goes below
        // zero once the lifetime has passed.
        return (stat.lifeTime - (Time.time - startTime)) / stat.lifeTime;
    }

    public bool IsInit()
    {
        return isInit;
    }

    protected virtual void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(transform.position, stat.ATKRange);
    }
}
