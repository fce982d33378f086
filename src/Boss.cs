/*
 * Builds a boss from a supplied stat block: both stat fields take it, the navigation agent is told
 * to halt at attack range and is switched on, and then the shared initialisation runs.
 */
using UnityEngine;

public class Boss : Enemy
{
    public void Init(StatEnemy s)
    {
        stat = s;
        baseStat = stat;

        nav = GetComponent<NavMeshAgent>();
        nav.stoppingDistance = baseStat.ATKRange;
        nav.enabled = true;

        Init();
    }
}
