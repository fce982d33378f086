/*
 * A plain enemy that uses Enemy's behaviour unchanged.
 */
using UnityEngine;

public class EnemySpider : Enemy
{
}
