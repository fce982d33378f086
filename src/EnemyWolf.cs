/*
 * A wolf enemy that always runs toward its target and strikes instantly with one of two randomly
 * chosen attacks.
 */
using UnityEngine;

public class EnemyWolf : Enemy
{
    protected override void MoveToTarget()
    {
        // Unlike EnemyArmyStrong, there is no walk phase: the run animation plays at every
        // distance.
        charAnim.RePlaceAnim("run", 0.2f);

        if (soundWalk != null) PlayAudioClip(soundWalk);

        nav.destination = attackTarget.transform.position;
        nav.speed = baseStat.moveSpeed * baseStat.speedScale;

        nav.Resume();
    }

    protected override void Attack(float waitTimeMultiple = 2)
    {
        // Random.Range(1, 3) yields 1 or 2, naming "attack01" or "attack02".
        int index = Random.Range(1, 3);
        string strAnim = "attack0" + index;

        ATKAnim(strAnim, 0.3f);
        LookAtTarget(attackTarget.transform.position);

        if (soundAttack != null)
        {
            audio.clip = soundAttack;
            audio.Play();
        }


        // The hit is applied at once, with no wind-up delay.
        AttackSphere();
    }
}
