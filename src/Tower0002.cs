/*
 * Tower that may switch targets before each shot. It scans enemy-layer colliders in range, and the
 * first one that passes a KMTools.OddsByInt(50) roll becomes the target; if no roll passes, it
 * keeps the current one.
 */
using UnityEngine;

public class Tower0002 : Tower
{
    protected override void Attack(float waitTimeMultiple = 2f)
    {
        NextTartet();
        base.Attack(waitTimeMultiple);
    }

    protected override void NextTartet()
    {
        Collider[] iColliders = Physics.OverlapSphere(transform.position, stat.ATKRange, LayerMaskCtrl.enemyLM);
        foreach (Collider c in iColliders)
        {
            Enemy e = c.GetComponent<Enemy>();
            if (KMTools.OddsByInt(50) && e != null)
            {
                attackTarget = e;
                return;
            }
        }
    }
}
