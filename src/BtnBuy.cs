/*
 * Handles the shop buy button. For an item in a shop slot that the player can pay for in both
 * copper and gold, it activates selectPanle only when a character slot is free; otherwise it just
 * logs.
 */
using UnityEngine;

public class BtnBuy : MonoBehaviour {
	
	public GameObject selectPanle;
	
	public PropsCtrl ctrl{
		get{return PropsCtrl.self;}
	}
	public PropsSlot slot{
		get{return ctrl.currentSlot;}
	}
	
	void OnClick(){
		if(slot.props == null || slot.GetComponent<ShopSlot>() == null){
			return;
		}
		
		if(!GM.CanBuy(slot.props.stat.price_coin,slot.props.stat.price_gold)){
			Debug.Log("我的："+GM.copperCount + "金钱不够   copper"+slot.props.stat.price_coin +"gold:"+slot.props.stat.price_gold );
			return;
		}
		PropsSlot emptySlot = PropsCtrl.self.GetEmptyCharSlot();
		if(emptySlot != null){
			KMTools.SetActive(selectPanle,true);
		}else{
			Debug.Log("背包已满");
		}
	}
}
