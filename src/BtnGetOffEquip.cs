/*
 * Moves the current slot's item by sending Drop to a free character slot; logs when none is free.
 */
using UnityEngine;

public class BtnGetOffEquip : MonoBehaviour {
	void OnClick(){
		PropsCtrl ctrl = PropsCtrl.self;
		
		PropsSlot emptySlot = ctrl.GetEmptyCharSlot();
		if(emptySlot != null){
			emptySlot.SendMessage("Drop",ctrl.currentSlot);
		}else{
			Debug.Log("背包满");
		}
	}
}
