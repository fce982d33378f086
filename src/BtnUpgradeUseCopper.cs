/*
 * Starts a copper-paid upgrade of the selected equipment if the player has enough copper;
 * otherwise it shows the purchase tip panel.
 */
using UnityEngine;

public class BtnUpgradeUseCopper : MonoBehaviour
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
	/// Does nothing for an empty slot or for a prop without an Equip component.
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
			if(GM.IsHasCopper(equip.eStat.upgradeCostByCopper))
			{
				EquipUpgradeCtrl.self.EnableSliderByCopper(equip.eStat.upgradeCostByCopper);
			}
			else
			{
				PropsCtrl.self.ToIapTipPnl(true);
			}
		}
	}
}
