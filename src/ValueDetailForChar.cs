/*
 * Fills the character value panel. Each label shows the base value from GM.getStatChar, plus a
 * colored "+(bonus)" when the passed stat is higher. Each slider shows the base value as a
 * fraction of the level-30 stat from GM.FindStatCharByLevel. UpgradeCtrl sends Refresh with the
 * equipment-added copy.
 */
using UnityEngine;

public class ValueDetailForChar : MonoBehaviour
{

    public UILabel txtHP;
    public UISlider slHP;
    public UILabel txtMP;
    public UISlider slMP;
    public UILabel txtATK;
    public UISlider slATK;
    public UILabel txtDEF;
    public UISlider slDEF;

    public UILabel txtForce;
    public UISlider slForce;
    public UILabel txtHit;
    public UISlider slHit;
    public UILabel txtSpeed;
    public UISlider slSpeed;

    // The value from UpgradeCtrl
    public void Refresh(StatChar stat)
    {
        // Default char stat without equip
        StatChar baseS = GM.getStatChar;

        // The max level of char stastics    
        StatChar maxS = GM.FindStatCharByLevel(30);

        // HP Max Value Jugement
        float bonus = stat.HP - baseS.HP;
        // Only a positive bonus is shown; zero or negative shows the base value alone. For
        // example, base HP 500 and passed HP 620 give "500[99D1D3] +(120)".
        if (bonus > 0)
        {
            txtHP.text = baseS.HP + "[99D1D3] +(" + bonus + ")";
        }
        else
        {
            txtHP.text = baseS.HP.ToString();
        }

        // Get the percent of HP(curHP / maxS.HP)
        slHP.sliderValue = baseS.HP * 1f / maxS.HP;

        // Rest, the same to HP there is the same property.
        bonus = stat.MP - baseS.MP;
        if (bonus > 0)
        {
            txtMP.text = baseS.MP + "[99D1D3] +(" + bonus + ")";
        }
        else
        {
            txtMP.text = baseS.MP.ToString();
        }
        // Sliders ignore equipment: base MP 300 against a level-30 MP of 1200 gives 0.25. The * 1f
        // forces floating-point division when the fields are integers.
        slMP.sliderValue = baseS.MP * 1f / maxS.MP;

        // ATK
        bonus = stat.ATK - baseS.ATK;
        if (bonus > 0)
        {
            txtATK.text = baseS.ATK + "[99D1D3] +(" + bonus + ")";
        }
        else
        {
            txtATK.text = baseS.ATK.ToString();
        }
        slATK.sliderValue = baseS.ATK * 1f / maxS.ATK;

        // DEF
        bonus = stat.DEF - baseS.DEF;
        if (bonus > 0)
        {
            txtDEF.text = baseS.DEF + "[99D1D3] +(" + bonus + ")";
        }
        else
        {
            txtDEF.text = baseS.DEF.ToString();
        }
        slDEF.sliderValue = baseS.DEF * 1f / maxS.DEF;

        // Force
        bonus = stat.force - baseS.force;
        if (bonus > 0)
        {
            txtForce.text = baseS.force + "[99D1D3] +(" + bonus + ")";
        }
        else
        {
            txtForce.text = baseS.force.ToString();
        }
        slForce.sliderValue = baseS.force / maxS.force;

        // Hit
        bonus = stat.hitRecover - baseS.hitRecover;
        if (bonus > 0)
        {
            txtHit.text = baseS.hitRecover + "[99D1D3] +(" + bonus + ")";
        }
        else
        {
            txtHit.text = baseS.hitRecover.ToString();
        }
        slHit.sliderValue = baseS.hitRecover / maxS.hitRecover;

        // moveSpeed
        bonus = stat.moveSpeed - baseS.moveSpeed;
        if (bonus > 0)
        {
            // Speed is rounded to two decimals for both the base and the bonus, with an " m/s"
            // unit.
            txtSpeed.text = KMTools.RoundToDecimal(baseS.moveSpeed, 2) + " m/s" + "[99D1D3] +(" + KMTools.RoundToDecimal(bonus, 2) + ")";
        }
        else
        {
            txtSpeed.text = KMTools.RoundToDecimal(baseS.moveSpeed, 2) + " m/s";
        }
        slSpeed.sliderValue = baseS.moveSpeed / maxS.moveSpeed;

        // Every child UITable is told to lay out again with the new label text.
        foreach (var item in GetComponentsInChildren<UITable>())
        {
            item.repositionNow = true;
        }
    }
}
