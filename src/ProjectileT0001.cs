/*
 * Tower projectile whose hit is handled entirely by the inherited SendMessageToTarget.
 */
using UnityEngine;

public class ProjectileT0001 : ProjectileTower
{
    protected override void SendMessageToTarget()
    {
        base.SendMessageToTarget();
    }
}
