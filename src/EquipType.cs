/*
 * Gear slot of an Equip; Equip.EquipTypeById reads it from the key ("weapon", "armor", ...).
 */
using UnityEngine;

public enum EquipType {
	Weapon,
	Armor,
	Boot,
	Necklace,
	Bagua,
	ANch
}
