using UnityEngine;

/// <summary>
/// Shows each hero stat as base plus equipment bonus, with a slider relative to the level 30 value.
/// </summary>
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
        float cutHP = stat.HP - baseS.HP;
        // Only a positive bonus is shown, in the tint colour, e.g. base 200 and total 250 reads
        // "200 +(50)".
        if (cutHP > 0)
        {
            txtHP.text = baseS.HP + "[99D1D3] +(" + cutHP + ")";
        }
        else
        {
            txtHP.text = baseS.HP.ToString();
        }

        // Get the percent of HP(curHP / maxS.HP)
        slHP.sliderValue = baseS.HP * 1f / maxS.HP;

        // Rest, the same to HP there is the same property.
        cutHP = stat.MP - baseS.MP;
        if (cutHP > 0)
        {
            txtMP.text = baseS.MP + "[99D1D3] +(" + cutHP + ")";
        }
        else
        {
            txtMP.text = baseS.MP.ToString();
        }
        slMP.sliderValue = baseS.MP * 1f / maxS.MP;

        // ATK
        cutHP = stat.ATK - baseS.ATK;
        if (cutHP > 0)
        {
            txtATK.text = baseS.ATK + "[99D1D3] +(" + cutHP + ")";
        }
        else
        {
            txtATK.text = baseS.ATK.ToString();
        }
        slATK.sliderValue = baseS.ATK * 1f / maxS.ATK;

        // DEF
        cutHP = stat.DEF - baseS.DEF;
        if (cutHP > 0)
        {
            txtDEF.text = baseS.DEF + "[99D1D3] +(" + cutHP + ")";
        }
        else
        {
            txtDEF.text = baseS.DEF.ToString();
        }
        slDEF.sliderValue = baseS.DEF * 1f / maxS.DEF;

        // Force
        cutHP = stat.force - baseS.force;
        if (cutHP > 0)
        {
            txtForce.text = baseS.force + "[99D1D3] +(" + cutHP + ")";
        }
        else
        {
            txtForce.text = baseS.force.ToString();
        }
        // No float conversion here, so if these fields are integers the ratio rounds down to 0
        // below the cap.
        slForce.sliderValue = baseS.force / maxS.force;

        // Hit
        cutHP = stat.hitRecover - baseS.hitRecover;
        if (cutHP > 0)
        {
            txtHit.text = baseS.hitRecover + "[99D1D3] +(" + cutHP + ")";
        }
        else
        {
            txtHit.text = baseS.hitRecover.ToString();
        }
        slHit.sliderValue = baseS.hitRecover / maxS.hitRecover;

        // moveSpeed
        cutHP = stat.moveSpeed - baseS.moveSpeed;
        if (cutHP > 0)
        {
            txtSpeed.text = KMTools.RoundToDecimal(baseS.moveSpeed, 2) + " m/s" + "[99D1D3] +(" + KMTools.RoundToDecimal(cutHP, 2) + ")";
        }
        else
        {
            txtSpeed.text = KMTools.RoundToDecimal(baseS.moveSpeed, 2) + " m/s";
        }
        slSpeed.sliderValue = baseS.moveSpeed / maxS.moveSpeed;

        // Makes any tables inside lay out again, since the label widths have changed.
        foreach (var item in GetComponentsInChildren<UITable>())
        {
            item.repositionNow = true;
        }
    }
}
