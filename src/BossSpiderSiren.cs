/*
 * A boss with four randomly chosen attacks. Each spawner is scheduled after a fixed delay that
 * speed does not scale. The fireball, step and curse spawners first run ColliderEvent, which hits
 * everything on the target layers around the boss, and then spawn projectiles from the base
 * prefab, projPre02 or a pair of projPre03. The fourth attack spawns projPre06 on the boss itself.
 * A stagger cancels all four pending spawners.
 */
using UnityEngine;

/// <summary>
/// 幻影蛛魔?
/// </summary>
public class BossSpiderSiren : Boss
{
    public Transform[] firePointsByAttack01;//多个子弹生成点
    public Projectile projPre02;//实际子弹的预制体2 
    public Projectile projPre03;//实际子弹的预制体3
    public Projectile projPre06;//斩焚拘

    private void FixedUpdate()
    {
        if (isInit && Time.frameCount % 5 == 0)
        {
            UpdateState();
        }
    }

    #region 攻击部分
    protected override void Attack(float waitTimeMultiple = 2)
    {
        LookAtTarget(attackTarget.transform.position);
        // n is 1 to 4. The integer upper bound of 5 is excluded.
        int n = Random.Range(1, 5);

        switch(n)
        {
            case 1: //火球攻击

                ATKAnim("attack01", 0.2f);
                //生成攻击提示
                foreach (Transform t in firePointsByAttack01)
                {
                    GameObject tip = (GameObject)Instantiate(AssBossATKTip.self.assBossAttackPointPre, t.position, Quaternion.identity);
                    tip.transform.parent = ProjectileCtrl.self;
                    Destroy(tip, 5f);
                }
                //实际攻击等待
                Invoke("CreateFire01", 1.26f);
                break;
            case 2: 
                //鳞步速现
                ATKAnim("attack02", 0.2f);
                Invoke("CreateFire02",1.2f);                
                break;
            case 3: 
                //凌烟咒
                ATKAnim("attack03", 0.2f);
                Invoke("CreateFire03", 1.2f);
                break;
            case 4: 
                //斩焚拘
                ATKAnim("attack06", 0.2f);
                Invoke("CreateFire06", 1.2f); 
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The base cooldown runs only when KMTools.OddsByInt(10) returns true; otherwise the cooldown
    /// does nothing.
    /// </summary>
    protected override void ColdDownAction()
    {
        if (KMTools.OddsByInt(10))
            base.ColdDownAction();
    }

    protected void ColliderEvent()
    {
        // The overlap sphere is centred on the boss position and uses radius and the targetLM
        // layer mask, so it hits every LifeBody near the body when the spawn fires.
        Collider[] colliders = Physics.OverlapSphere(transform.position, radius, targetLM);
        foreach (Collider c in colliders)
        {
            LifeBody lb = c.GetComponent<LifeBody>();
            // Skips the boss's own LifeBody in case the boss itself falls within the mask.
            if (lb != this)
            {
                lb.UnderAttackByBody(this);
            }
        }
    }

    protected override void CancelInvokeByUnderAttack()
    {
        CancelInvoke("CreateFire01");
        CancelInvoke("CreateFire02");
        CancelInvoke("CreateFire03");
        CancelInvoke("CreateFire06");
    }

    #endregion

    #region 攻击生成
    public void CreateFire01()
    {
        ColliderEvent();

        foreach (Transform pp in firePointsByAttack01)
        {
            AddProjectile(pp.gameObject);
        }
    }

    public void CreateFire02()
    {
        ColliderEvent();
        AddProjectile02(firePoint.gameObject);
    }
    public virtual Projectile AddProjectile02(GameObject posGO)
    {
        Projectile pro = KMTools.AddChild(posGO, projPre02, false, false, false);
        pro.transform.parent = ProjectileCtrl.self;
        pro.Init(this, attackTarget);
        return pro;
    }

    public void CreateFire03()
    {
        ColliderEvent();
        Projectile pro = AddProjectile03(firePoint.gameObject);
        // Two projectiles come from the same point, rolled +40° and -40° about the Z axis from the
        // boss facing, forming a two-way fan.
        pro.transform.localRotation = transform.rotation * Quaternion.Euler(0, 0, 40);
        pro = AddProjectile03(firePoint.gameObject);
        pro.transform.localRotation = transform.rotation * Quaternion.Euler(0, 0, -40);
    }

    public void CreateFire06()
    {
        // Spawned on the boss's own GameObject rather than at a fire point, and without the area
        // hit the other spawners make.
        Projectile pro = KMTools.AddChild(gameObject, projPre06, false, false, false);
        pro.transform.parent = ProjectileCtrl.self;
        pro.Init(this, attackTarget);
    }

    public virtual Projectile AddProjectile03(GameObject posGO)
    {
        Projectile pro = KMTools.AddChild(posGO, projPre03, false, false, false);
        pro.transform.parent = ProjectileCtrl.self;
        pro.Init(this, attackTarget);
        return pro;
    }

    #endregion

    public override bool StaticStateEvent(float time) { return false; }

    /// <summary>
    /// Draws the hit radius around firePoint when the object is selected in the editor.
    /// </summary>
    protected override void OnDrawGizmosSelected()
    {
        if (firePoint != null)
        {
            Gizmos.color = Color.red;
            Gizmos.DrawWireSphere(firePoint.position, radius);
        }
    }
}
