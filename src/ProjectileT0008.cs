/*
 * Stun projectile. On hit it deals the tower's full ATK through HighUnderAttack, applies or
 * extends AttributeVertigo for the stat's duration, and then destroys itself.
 */
using UnityEngine;

public class ProjectileT0008 : ProjectileTower
{
    protected override void SendMessageToTarget()
    {

        if (target != null)
        {
            target.HighUnderAttack(stat.ATK, true);
            if(target.gameObject.GetComponent<AttributeVertigo>() == null)
            {
                target.gameObject.AddComponent<AttributeVertigo>().Init(stat.statTime);
            }
            else
            {
                target.gameObject.GetComponent<AttributeVertigo>().Append(stat.statTime);
            }
            Destroy(gameObject);
        }
    }
}
