/*
 * Equipment item: Init copies eStat into the shared stat field, runs the base sprite setup, then
 * sets eType from the stat key; LateUpdate re-points stat whenever eStat has been swapped.
 */
using UnityEngine;

public class Equip : Props {
	public EquipType eType;
	public StatEquip eStat = new StatEquip();
	
	public override PropsType PType () {
		return PropsType.Equip;
	}

	void LateUpdate() {
		if(stat != eStat)
			stat = eStat;
	}

	public override void Init () {
		stat = eStat;
		base.Init ();
		EquipTypeById();
	}
	
	public void EquipTypeById() {
		string key = this.stat.strKey;
		if(key == null || key.Length<=0)
			return ;
		// First matching substring wins; a key with none leaves eType unchanged.
		if(key.Contains("bagua"))
			this.eType = EquipType.Bagua;
		else if(key.Contains("armor"))
			this.eType = EquipType.Armor;
		else if(key.Contains("necklace"))
			this.eType = EquipType.Necklace;
		else if(key.Contains("weapon"))
			this.eType = EquipType.Weapon;
		else if(key.Contains("aNch"))
			this.eType = EquipType.ANch;
		else if(key.Contains("boot"))
			this.eType = EquipType.Boot;
	}
	
}
