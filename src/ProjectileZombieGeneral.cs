/*
 * An enemy projectile that homes on its target in the horizontal plane. Each frame it faces the
 * target at its own height and moves forward by speed.
 */
using UnityEngine;

public class ProjectileZombieGeneral : ProjectileEnemy
{
    protected override void Move()
    {
        if (isMove && target != null)
        {
            Vector3 direction = target.transform.position;
            direction.y = transform.position.y;
            transform.LookAt(direction);
            transform.position += transform.forward * speed * Time.deltaTime;
        }
    }
}
