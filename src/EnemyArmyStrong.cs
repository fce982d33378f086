/*
 * An enemy with HP and ATK raised by 30% and DEF by 10% at setup. It runs instead of walking once
 * its target is within disRun, and it lands each attack by scheduling AttackSphere after a delay
 * scaled by attack speed.
 */
using UnityEngine;

public class EnemyArmyStrong : Enemy
{
    protected float attackWaitTime = 0.4f;

    protected float disRun = 6;
    protected virtual float runSpeed
    {
        get
        {
            return stat.moveSpeed + 0.8f;
        }
    }
    protected override void Init()
    {
        base.Init();

        // maxHP is reset after the increase so the HP bar starts full: HP 100 becomes 130 with
        // maxHP 130.
        stat.HP += stat.HP / 10 * 3;
        stat.maxHP = stat.HP;
        stat.ATK += stat.ATK / 10 * 3;
        stat.DEF += stat.DEF / 10;
    }
    protected override void MoveToTarget()
    {
        if (soundWalk != null) PlayAudioClip(soundWalk);

        // Closer than disRun (6 here) it runs at runSpeed; farther away it walks at
        // baseStat.moveSpeed, and both speeds are multiplied by speedScale.
        if (Vector3.Distance(attackTarget.transform.position, transform.position) < disRun)
        {
            charAnim.RePlaceAnim("run", 0.2f);
            nav.speed = runSpeed * baseStat.speedScale;
        }
        else
        {
            charAnim.RePlaceAnim("walk", 0.2f);
            nav.speed = baseStat.moveSpeed * baseStat.speedScale;
        }


        nav.destination = attackTarget.transform.position;
        nav.Resume();
    }
    protected override void Attack(float waitTimeMultiple = 2)
    {
        ATKAnim("attack01", 0.3f);
        LookAtTarget(attackTarget.transform.position);

        if (soundAttack != null)
        {
            audio.clip = soundAttack;
            audio.Play();
        }
        // A higher speedScale shortens the wind-up: 0.4 / 2 fires AttackSphere after 0.2 s.
        Invoke("AttackSphere", attackWaitTime / baseStat.speedScale);
    }

    protected override void ColdDownAction()
    {
        if (KMTools.OddsByInt(10))
            charAnim.RePlaceAnim("idle", 0.5f);
    }
}
