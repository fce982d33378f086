/*
 * On click, sets PropsCtrl's storeOrEquip mode to equip.
 */
using UnityEngine;

public class BtnEquipEvent : MonoBehaviour {
	void OnClick(){
		PropsCtrl.self.storeOrEquip = PropsCtrl.StoreOrEquip.equip;
	}
}
