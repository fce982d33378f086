/*
 * A projectile that uses ProjectileEnemy's behaviour unchanged.
 */
using UnityEngine;

public class ProjectileArmyNormal : ProjectileEnemy
{

}
