/*
 * Shows the character's mana regeneration per second, MPRecover divided by MPCycleTime and rounded
 * to two decimals, once at Start.
 */
using UnityEngine;

public class DescDetailForChar : MonoBehaviour
{

    public UILabel MPR;

    public void Start()
    {
        StatChar s = GM.getStatChar;

        // s.MPRecover  s.MPCycleTime(second)
        MPR.text = KMTools.RoundToDecimal(s.MPRecover / s.MPCycleTime, 2) + "/s";
    }
}
