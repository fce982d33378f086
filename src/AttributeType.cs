/*
 * Kinds of hit effect an Attribute puts on a fighter; AttributeAssets picks the effect prefab by it.
 */
using UnityEngine;

public enum AttributeType {
	Fire,
	Ice,
	Poison,
	Quicken,
	Vertigo,
	Electricity,
	Recover,
	Chaos,
	RendArmor
}
