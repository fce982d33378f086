/*
 * A boss that randomly picks one of four attacks, and each one schedules its spawners with Invoke.
 * The two close-range arcs call CreateFire twice, 0.1s apart, using a rolled rotation kept in
 * weaponArcRot. The two rain attacks place warning markers at each point of their array and later
 * spawn projMaster at those same points. CancelInvokeByUnderAttack drops all pending spawns, and
 * the cooldown swaps the animation back to attack_idle.
 */
using UnityEngine;

public class BossMaster : Boss
{
    public Projectile projMaster;
    public Transform[] firePointsByAttack03;
    public Transform[] firePointsByAttack04;
    /// <summary>
    /// Holds the last projectile spawned. CreateFire clears it, while the rain spawners leave it
    /// pointing at the last one they made.
    /// </summary>
    protected Projectile projectile;

    //不同攻击方式的等待时间
    protected float timeWaitAttack01 = 1.1f;
    protected float timeWaitAttack02 = 1.0f;

    //弧型武器的角度
    Quaternion weaponArcRot = Quaternion.identity;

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
        // n is 1, 2, 3 or 4 with equal odds.
        int n = Random.Range(1, 5);

        switch (n)
        {
            case 1:
                //近距离 闪电攻击 弧型武器
                ATKAnim("attack01", 0.2f);
                //创建矢量偏移
                weaponArcRot = transform.rotation * Quaternion.Euler(0, 0, -30);
                //实际攻击等待
                Invoke("CreateFire", InvokeAttackTime(timeWaitAttack01));
                // The second shot 0.1s later repeats the same arc, so each swing produces two arc
                // projectiles.
                Invoke("CreateFire", InvokeAttackTime(timeWaitAttack01) + 0.1f);
                break;
            case 2:
                //近距离 闪电攻击 弧型武器
                ATKAnim("attack02", 0.2f);
                //创建矢量偏移
                weaponArcRot = transform.rotation * Quaternion.Euler(0, 0, 30);
                //实际攻击等待
                Invoke("CreateFire", InvokeAttackTime(timeWaitAttack02));
                Invoke("CreateFire", InvokeAttackTime(timeWaitAttack02) + 0.1f);
                break;
            case 3:
                //远距离 雨状攻击

                //生成攻击提示
                foreach (Transform fp in firePointsByAttack03)
                {
                    GameObject tip = (GameObject)Instantiate(AssBossATKTip.self.assBossAttackPointPre, fp.position, Quaternion.identity);
                    tip.transform.parent = ProjectileCtrl.self;
                    // Markers are removed after 5 seconds, no matter when the rain lands.
                    Destroy(tip, 5f);
                }
                ATKAnim("attack03", 0.2f);
                Invoke("CreateFire02", InvokeAttackTime(2f));
                break;
            case 4:
                //中距离 雨状攻击

                ATKAnim("attack04", 0.2f);
                //生成攻击提示
                foreach (Transform fp in firePointsByAttack04)
                {
                    GameObject tip = (GameObject)Instantiate(AssBossATKTip.self.assBossAttackPointPre, fp.position, Quaternion.identity);
                    tip.transform.parent = ProjectileCtrl.self;
                    Destroy(tip, 5f);
                }
                Invoke("CreateFire03", InvokeAttackTime(1f));
                break;
        }
    }
    protected override void CancelInvokeByUnderAttack()
    {
        CancelInvoke("CreateFire02");
        CancelInvoke("CreateFire");
        CancelInvoke("CreateFire03");
    }
    /// <summary>
    /// Crossfades into attack_idle over 0.5s in place of the base cooldown behaviour.
    /// </summary>
    protected override void ColdDownAction()
    {
        charAnim.RePlaceAnim("attack_idle", 0.5f);
    }
    #endregion

    #region 创建子弹
    protected  Projectile  AddProjectile02(GameObject posGO)
    {
        Projectile pro = KMTools.AddChild(posGO, projMaster, true, true, false);
        pro.transform.parent = ProjectileCtrl.self;
        pro.Init(this, attackTarget);
        return pro;
    }
    #endregion
    #region 创建攻击显示方式
    public void CreateFire()
    {
        this.projectile = AddProjectile(firePoint.gameObject);
        // This replaces whatever rotation the spawner gave, tilting the arc by the angle chosen in
        // Attack.
        projectile.transform.localRotation = weaponArcRot;
        projectile = null;
    }

    public void CreateFire02()
    {
        // One projectile is spawned per point of the same array the markers used, so the hits land
        // where the markers appeared.
        foreach (Transform pp in firePointsByAttack03)
        {
            this.projectile = AddProjectile02(pp.gameObject);
        }
    }

    public void CreateFire03()
    {
        foreach (Transform pp in firePointsByAttack04)
        {
            this.projectile = AddProjectile02(pp.gameObject);
        }
    }
    #endregion

    public override bool StaticStateEvent(float time) { return false; }
}
