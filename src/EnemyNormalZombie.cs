/*
 * A plain melee enemy that uses Enemy's behaviour unchanged.
 */
using UnityEngine;

public class EnemyNormalZombie : Enemy
{

}
