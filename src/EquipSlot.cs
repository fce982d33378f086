/*
 * Character equipment slot that mirrors its item into GM's equipped record and accepts drops only
 * of equipment whose type matches its own eType.
 */
using UnityEngine;

public class EquipSlot : PropsSlot {

	public EquipType eType = EquipType.Armor;
	
	/// <summary>
	/// A null item clears the GM entry for eType; isSave false leaves saving to a later Replace.
	/// </summary>
	public override void Replace (Props item,bool isSave = true) {
		props = item;
		if(props != null) { 
			props.transform.parent = this.transform;
			props.SetPosition();
			GM.SetEquipped(eType,item.GetComponent<Equip>().eStat);
		} else {
			GM.SetEquipped(eType);
		}
		
		if(isSave)
			GM.SavePlayerData();
	}
	
	protected override void Drop (PropsSlot slot) {
		if (slot == this) {
			props.SetPosition();
			return;
		}
		
		Equip item = slot.props.GetComponent<Equip>();
		if(item != null && item.eType == eType) {
			SoundCtrl.self.PlayAudio(AudioDrop(null));
			if(props != null) {
				Equip tItem = props.GetComponent<Equip>();
				// Swap: this side skips saving, so only the source slot's Replace saves, once,
				// after both sides are updated; an empty target leaves the source slot empty.
				this.Replace(item,false);
				slot.Replace(tItem);
			} else {
				this.Replace(item,false);
				slot.Replace(null);
			}
		} else {
			slot.props.SetPosition();
		}
	}
	
	public override string AudioDrop(Props p) {
		string str = string.Empty;
		switch(eType) {
		case EquipType.Weapon:
			str = "weapon_equip";
			break;
		case EquipType.Armor:
			str = "armor_equip";
			break;
		case EquipType.Boot:
			str = "boot_equip";
			break;
		case EquipType.Necklace:
			str = "necklace_equip";
			break;
		case EquipType.Bagua:
			str = "bagua_equip";
			break;
		case EquipType.ANch:
			str = "aNch_equip";
			break;
		}
		return str;
	}
}
