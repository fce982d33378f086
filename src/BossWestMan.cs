/*
 * A boss whose attack is chosen by its remaining HP fraction rather than at random. Above 66% it
 * fires one shot; between 33% and 66% it fires four shots at half attack; below that it fires one
 * shot at double attack, and that shot travels faster. The chosen attack value is written into
 * stat.ATK before spawning. Each projectile copies the stats at spawn time, so every shot carries
 * the value for its phase. Movement switches between running and walking depending on distance.
 */
using UnityEngine;

public class BossWestMan : Boss
{
    protected Projectile projectile;
    //不同攻击方式的等待时间
    protected float time01 = 0.57f;

    protected float time02 = 0.43f;

    protected float time03 = 0.70f;
    protected float time04 = 1.00f;
    protected float time05 = 1.27f;

    protected float time06 = 0.95f;

    //第二、三种攻击方式的攻击力
    protected int atk02 = 10;
    protected int atk03 = 10;

    /// <summary>
    /// Recalculated on every read, always 1.4 above the current stat move speed.
    /// </summary>
    protected float runSpeed { get { return stat.moveSpeed + 1.4f; } }

    #region 基本
    protected override void Init()
    {
        base.Init();
        // Worked out once from the starting ATK. For example, ATK 30 gives 15 for the middle phase
        // and 60 for the last phase.
        atk02 = stat.ATK / 2;
        atk03 = stat.ATK * 2;
    }

    protected override void MoveToTarget()
    {
        if (attackTarget != null)
        {
            // Beyond 10 units the boss runs at runSpeed; at 10 or closer it walks at moveSpeed.
            // Both speeds are multiplied by speedScale.
            if (Vector3.Distance(transform.position, attackTarget.transform.position) > 10)
            {
                charAnim.RePlaceAnim("run", 0.2f);
                nav.destination = attackTarget.transform.position;
                nav.speed = runSpeed * baseStat.speedScale;
                nav.Resume();
            }
            else
            {
                charAnim.RePlaceAnim("walk", 0.2f);
                if (soundWalk != null)
                {
                    PlayAudioClip(soundWalk);
                }
                nav.destination = attackTarget.transform.position;
                nav.speed = baseStat.moveSpeed * baseStat.speedScale;
                nav.Resume();
            }
        }
    }
    #endregion

    #region 攻击部分
    protected override void Attack(float waitTimeMultiple = 2)
    {
        LookAtTarget(attackTarget.transform.position);
        // For example, HPPercent 0.5 fails the 0.66 test and passes the 0.33 test, so the
        // four-shot middle phase is used.
        if (baseStat.HPPercent > 0.66f)
        {
            ATKAnim("attack01", 0.2f);
            Invoke("CreateFire", time01 / baseStat.speedScale);
        }
        else if (baseStat.HPPercent > 0.33f)
        {
            stat.ATK = atk02;
            ATKAnim("attack02", 0.2f);
            Invoke("CreateFire", time02 / baseStat.speedScale);
            Invoke("CreateFire", time03 / baseStat.speedScale);
            Invoke("CreateFire", time04 / baseStat.speedScale);
            Invoke("CreateFire", time05 / baseStat.speedScale);
        }
        else
        {
            stat.ATK = atk03;
            ATKAnim("attack03", 0.2f);
            Invoke("CreateFire", time06 / baseStat.speedScale);
        }

    }
    #endregion

    #region 攻击生成
    void CreateFire()
    {
        if (attackTarget == null) return;
        projectile = AddProjectile(firePoint.gameObject);
        // The last phase is recognised by comparing ATK with atk03. If atk02 and atk03 are equal,
        // as when ATK starts at 0, the middle phase passes this test too.
        if (stat.ATK == atk03) 
            ChangeProjectileSpeed();
    }
    void ChangeProjectileSpeed()
    {
        // Adds 5 to the projectile that was just spawned.
        if (projectile != null) projectile.speed += 5;  
    }
    #endregion

    public override bool StaticStateEvent(float time) { return false; }
}
