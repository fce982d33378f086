/*
 * Sells the selected prop by dropping the current slot onto the first shop slot.
 */
using UnityEngine;

public class BtnSellProps : MonoBehaviour {

	void OnClick()
	{
		PropsCtrl ctrl = PropsCtrl.self;

		ctrl.allShopSlot[0].SendMessage("Drop", ctrl.currentSlot);
	}


}
