/*
 * Fills the tower detail labels from a StatTower: cooldown and attack interval with an "s" suffix,
 * range with "m", and the attribute and attack type text unchanged; UpgradeCtrl calls Refresh by
 * SendMessage.
 */
using UnityEngine;

public class DescDetailForTower : MonoBehaviour
{

    public UILabel CD;
    public UILabel ATKRange;
    public UILabel ATKInterval;
    public UILabel descAttribute;
    public UILabel ATKType;

    public void Refresh(StatTower s)
    {
        CD.text = s.coldTime.ToString() + "s";
        ATKRange.text = s.ATKRange.ToString() + "m";
        ATKInterval.text = s.ATKInterval.ToString() + "s";

        descAttribute.text = s.descAttribute;
        ATKType.text = s.ATKType;
    }
}
