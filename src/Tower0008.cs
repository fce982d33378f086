/*
 * Ranged tower that avoids enemies in the Static state. SearchTarget and NextTartet both scan a
 * sphere of ATKRange around the tower for a living enemy other than the current target, and
 * NextTartet also rejects Static ones. Attack switches away from a Static target when it can,
 * turns the animation root toward the target and fires a projectile.
 */
using UnityEngine;

public class Tower0008 : Tower
{
	#region Behaviours

	protected override void Attack(float waitTimeMultiple = 2f)
	{
		if(attackTarget == null)
		{
			state = CharState.Idle;
			return;
		}
		else if(attackTarget.state == CharState.Static)
		{
			// If no other enemy qualifies, attackTarget stays the Static one and the shot still
			// goes at it.
			NextTartet();
		}
		if(projectilePre)
		{
            if (soundATK != null)
            {
                audio.clip = soundATK;
                audio.Play();
            }
            if(charAnim != null)
            {
                Vector3 at = attackTarget.transform.position;
                // Matching the y keeps the model upright when the target stands higher or lower.
                at.y = charAnim.transform.position.y;
                charAnim.transform.LookAt(at);
                if (charAnim.animation != null)
                {
                    charAnim.RePlaceAnim("attack",0.2f);
                }
            }
			AddProjectile(firePoint.gameObject);
		}
    }
	
	protected override LifeBody SearchTarget()
	{
        Collider[] cols = Physics.OverlapSphere(transform.position, stat.ATKRange, LayerMaskCtrl.enemyLM);
        foreach (Collider col in cols)
        {
            Enemy e = col.GetComponent<Enemy>();
            // Skipping the current target means that, with only that enemy in range, the call
            // returns it unchanged.
            if (e != null && e != attackTarget && e.state != CharState.Death)
            {
				attackTarget = e;
                return attackTarget;
            }
        }
        return attackTarget;
	}

	protected override void NextTartet()
	{
		Collider[] cols = Physics.OverlapSphere(transform.position, stat.ATKRange, LayerMaskCtrl.enemyLM);
        foreach (Collider col in cols)
        {
            Enemy e = col.GetComponent<Enemy>();
            if (e != null && e != attackTarget && e.state != CharState.Death && e.state != CharState.Static)
            {
                attackTarget = e;
                return;
            }
        }
		return;
	}
#endregion
}
