/*
 * On click, switches PropsCtrl into store mode instead of equip mode.
 */
using UnityEngine;

public class BtnStoreEvent : MonoBehaviour 
{
	void OnClick()
	{
		PropsCtrl.self.storeOrEquip = PropsCtrl.StoreOrEquip.store;
	}
}
