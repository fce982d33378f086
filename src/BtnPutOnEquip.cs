/*
 * Equips the selected prop by sending Drop, with the current slot, to the equip slot that matches
 * the prop's Equip type.
 */
using UnityEngine;

public class BtnPutOnEquip : MonoBehaviour {

	void OnClick()
	{
		PropsCtrl ctrl = PropsCtrl.self;

		Props prop = ctrl.currentSlot.props;
		EquipCtrl.self.GetEquipSlot(prop.GetComponent<Equip>().eType).SendMessage("Drop", ctrl.currentSlot);
	}


}
