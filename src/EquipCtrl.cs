/*
 * Rebuilds the character's six equipment slots from the equipped stats held by GM, and creates new
 * equipment into a slot. Awake must run before other code reaches self, and Init clears each
 * slot's current item before building one from GM's record.
 */
using UnityEngine;

public class EquipCtrl : MonoBehaviour {
	public EquipSlot	charWeapon,charArmor,charHelmet,charNecklace,charBoot,charRing;

	private StatEquip statWeapon{ get { return GM.GetEquipped(EquipType.Weapon);}}
	private StatEquip statArmor{ get { return GM.GetEquipped(EquipType.Armor);}}
	/// <summary>
	/// The pairing crosses the field names: charHelmet shows the Necklace entry and charNecklace
	/// shows the Bagua entry, the same pairing GetEquipSlot uses below.
	/// </summary>
	private StatEquip statHelmet{ get { return GM.GetEquipped(EquipType.Necklace);}}
	private StatEquip statNecklace{ get { return GM.GetEquipped(EquipType.Bagua);}}
	private StatEquip statBoot{ get { return GM.GetEquipped(EquipType.Boot);}}
	private StatEquip statRing{ get { return GM.GetEquipped(EquipType.ANch);}}
	

	public static EquipCtrl self;
	void Awake() {
		self = this;
	}

	public void Init() {
		LoadEquip();
	}
	
	/// <summary>
	/// Each GM getter is read twice, once for the null check and once for the build; an empty GM
	/// entry leaves the slot without a new item.
	/// </summary>
	protected void LoadEquip() {
		if(charWeapon.props != null)
			Destroy(charWeapon.props.gameObject);
		if(statWeapon != null)
			EquipInit(charWeapon,statWeapon);
		if(charArmor.props != null)
			Destroy(charArmor.props.gameObject);
		if(statArmor != null)
			EquipInit(charArmor,statArmor);
		if(charHelmet.props != null)
			Destroy(charHelmet.props.gameObject);
		if(statHelmet != null)
			EquipInit(charHelmet,statHelmet);
		if(charNecklace.props != null)
			Destroy(charNecklace.props.gameObject);
		if(statNecklace != null)
			EquipInit(charNecklace,statNecklace);
		if(charBoot.props != null)
			Destroy(charBoot.props.gameObject);
		if(statBoot != null)
			EquipInit(charBoot,statBoot);
		if(charRing.props != null)
			Destroy(charRing.props.gameObject);
		if(statRing != null)
			EquipInit(charRing,statRing);
	}

	public EquipSlot GetEquipSlot(EquipType t) {
		switch(t) {
		case EquipType.Armor:
			return charArmor;
		case EquipType.Boot:
			return charBoot;
		case EquipType.Necklace:
			return charHelmet;
		case EquipType.Bagua:
			return charNecklace;
		case EquipType.ANch:
			return charRing;
		case EquipType.Weapon:
			return charWeapon;
		}
		return null;
	}

	/// <summary>
	/// Assigns props directly instead of calling Replace, so loading neither writes GM nor saves.
	/// </summary>
	public void EquipInit(PropsSlot slot,StatEquip s) {
		Equip tItem = KMTools.AddChild<Equip>(slot.gameObject,true);
		tItem.eStat = s;
		slot.props = tItem;
		tItem.Init();
	}
	
	/// <summary>
	/// Unlike EquipInit, this goes through slot.Replace, which for an EquipSlot records the item in
	/// GM and saves.
	/// </summary>
	public Equip CreateEquip(PropsSlot slot,string strKey,int level) {
		Equip tItem = KMTools.AddChild<Equip>(slot.gameObject,true);   
		tItem.eStat = GM.FindEquipStat(strKey,level);
		tItem.Init();
		slot.Replace(tItem);
		return tItem;
	}
}
