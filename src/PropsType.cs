/*
 * Kind of bag item: gear or goods.
 */
using UnityEngine;

public enum PropsType {
	Equip,
	Consumable
}
