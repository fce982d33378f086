/*
 * A boss that picks one of three attacks at random on every Attack call, and each attack only
 * schedules its spawner methods by name with Invoke. Attack 1 fires in turn from each point in
 * firePoints01, attack 2 rains 80 strikes at random spots around the boss, and attack 3 spawns
 * projPre03 at every child of firePoint. CancelInvokeByUnderAttack clears every pending spawner,
 * so a stagger drops whatever part of the attack has not fired yet. FixedUpdate drives
 * UpdateState, which presumably leads to Attack.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 帝王
/// </summary>
public class BossEmperor : Boss
{
    public List<Transform> firePoints01;//攻击方式1的创建点
    public Projectile projPre03;//第三种攻击方式的子弹
    /// <summary>
    /// Shared by every scheduled CreateFire01 call, which reads it and then advances it. Attack
    /// sets it back to 0 before scheduling, so each volley starts at the first point.
    /// </summary>
    protected int pointIndexByATK01;//第一种攻击方式循环index

    //不同攻击方式的等待时间
    protected float atkTime01 = 1.53f;
    protected float atkTime02 = 1.75f;
    protected float atkTime03 = 2.27f;

    private void FixedUpdate()
    {
        // The state update runs only when the frame count is a multiple of 5, for example on
        // frames 0, 5 and 10, and not on every physics step.
        if (isInit && Time.frameCount % 5 == 0)
        {
            UpdateState();
        }
    }
    #region 攻击部分
    protected override void Attack(float waitTimeMultiple = 2)
    {
        LookAtTarget(attackTarget.transform.position);
        // The integer Random.Range excludes its upper bound, so n is 1, 2 or 3 with equal odds and
        // the default branch is never taken.
        int n = Random.Range(1, 4);

        switch(n)
        {
            case 1: 
                //远程 依次从各创建点打向Player
                pointIndexByATK01 = 0;  //重置编号 方便重复使用
                ATKAnim("attack01", 0.2f);
                //幻影火球因为体积较大,添加攻击提示
                for (int i = 0; i < firePoints01.Count; i++)
                {
                    GameObject tip = (GameObject)Instantiate(AssBossATKTip.self.assBossAttackPointPre, firePoints01[i].position, Quaternion.identity);
                    tip.transform.parent = ProjectileCtrl.self;
                    Destroy(tip, 2f);
                    // Each scheduled call is 0.15s after the one before it. With 4 points and a
                    // base delay d, the shots come at d, d+0.15, d+0.30 and d+0.45. Call k fires
                    // from point k because CreateFire01 steps the shared index.
                    Invoke("CreateFire01", InvokeAttackTime(atkTime01) + i * 0.15f);
                }
                break;
            case 2: 
                //中距离 多次随机打击Player周围
                ATKAnim("attack02", 0.2f);
                //攻击动画播放等待
                for (int i = 0; i < 80; i++)
                {
                    // There are 80 calls spaced 0.03s apart, so the barrage lasts 79 × 0.03 =
                    // 2.37s after the base delay.
                    Invoke("CreateFire02", InvokeAttackTime(atkTime02) + i * 0.03f);
                }
                
                break;
            case 3: 
                //近距离 全范围打击
                firePoint.position = transform.position;
                ATKAnim("attack03", 0.2f);
                foreach (Transform t in firePoint)
                {
                    GameObject tip = (GameObject)Instantiate(AssBossATKTip.self.assBossAttackPointPre, t.position, Quaternion.identity);
                    tip.transform.parent = ProjectileCtrl.self;
                    Destroy(tip, 2f);
                }
                Invoke("CreateFire03", InvokeAttackTime(atkTime03)); 
                break;
            default: break;
        }
    }

    /// <summary>
    /// All three spawner names are cancelled, so a hit also drops any staggered shots still
    /// waiting.
    /// </summary>
    protected override void CancelInvokeByUnderAttack()
    {
        CancelInvoke("CreateFire03");
        CancelInvoke("CreateFire01");
        CancelInvoke("CreateFire02");
    }
    #endregion

    #region 攻击生成
    protected void CreateFire01()
    {
        // The index wraps to 0 if more calls arrive than there are points.
        if (pointIndexByATK01 >= firePoints01.Count) pointIndexByATK01 = 0;
        AddProjectile(firePoints01[pointIndexByATK01].gameObject);
        pointIndexByATK01++;
    }

    protected void CreateFire02()
    {
        // The integer range from -7 to 8 gives offsets from -7 to 7, so each strike lands on a 15
        // × 15 grid of whole-unit spots centred on the boss.
        int offsetX = Random.Range(-7, 8);
        int offsetZ = Random.Range(-7, 8);
        firePoint.position = transform.position + new Vector3(offsetX, 0, offsetZ);
        AddProjectile(firePoint.gameObject);
    }

    protected void CreateFire03()
    {
        // A foreach over a Transform goes through its direct children, and each child gets one
        // projectile.
        foreach (Transform t in firePoint)
        {
            AddProjectile03(t.gameObject);
        }
    }
    #region 创建子弹
    protected Projectile AddProjectile03(GameObject posGO)
    {
        Projectile pro = KMTools.AddChild(posGO, projPre03, true, true, false);
        pro.transform.parent = ProjectileCtrl.self;
        pro.Init(this, attackTarget);
        return pro;
    }
    #endregion
    #endregion
    
    public override bool StaticStateEvent(float time) { return false; }
}
