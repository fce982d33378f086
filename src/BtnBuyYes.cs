/*
 * Confirms buying the current slot's item, calling ToIapTipPnl when the player is short of funds.
 */
using UnityEngine;

public class BtnBuyYes : MonoBehaviour {
	
	public PropsCtrl ctrl{
		get{return PropsCtrl.self;}
	}
	public PropsSlot slot{
		get{return ctrl.currentSlot;}
	}
	

	void OnClick(){
		
		
		// An item with a gold price is checked against gold alone; otherwise only the copper price
		// counts.
		if(slot.props.stat.price_gold > 0){
			if(!GM.CanBuy(0,slot.props.stat.price_gold)){
				PropsCtrl.self.ToIapTipPnl(true);
			}else{
				BuyEvent();
			}
		}else{
			if(!GM.CanBuy(slot.props.stat.price_coin,0)){
				PropsCtrl.self.ToIapTipPnl(true);
			}else{
				BuyEvent();
			}
		}
	}
	
	void BuyEvent(){
		PropsSlot emptySlot = PropsCtrl.self.GetEmptyCharSlot();
		if(emptySlot != null){
			SoundCtrl.self.PlayAudio(emptySlot.AudioDrop(slot.props));
			
			GM.BuyProp(slot.props.stat);
			// Items carrying an Equip component become equipment at their stat level; anything
			// else becomes goods by key.
			Equip equip = slot.props.GetComponent<Equip>();
			if(equip != null){
				EquipCtrl.self.CreateEquip(emptySlot,slot.props.stat.strKey,slot.props.stat.level);
			}else{
				PropsCtrl.self.CreateGoods(emptySlot,slot.props.stat.strKey);
			}
		}else{
			PropsCtrl.self.ToBagFullPnl(true);
		}
	}
}
