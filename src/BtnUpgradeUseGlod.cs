/*
 * Starts a gold-paid upgrade of the selected equipment if the player has enough gold; otherwise it
 * shows the purchase tip panel.
 */
using UnityEngine;

public class BtnUpgradeUseGlod : MonoBehaviour
{
	public PropsCtrl ctrl
	{
		get
		{
			return PropsCtrl.self;
		}
	}
	
	public PropsSlot slot
	{
		get
		{
			return ctrl.currentSlot;
		}
	}

	/// <summary>
	/// Does nothing for an empty slot or for a prop without an Equip component; gold upgrades never
	/// roll for failure.
	/// </summary>
	void OnClick()
	{
		if(slot.props == null)
		{
			return;
		}
		
		Equip equip = slot.props.GetComponent<Equip>();
		if(equip != null)
		{
			if(GM.IsHasGold(equip.eStat.upgradeCostByGlod))
			{
				EquipUpgradeCtrl.self.EnableSliderByGold(equip.eStat.upgradeCostByGlod);
			}
			else
			{
				ctrl.ToIapTipPnl(true);
			}
		}
	}
}
