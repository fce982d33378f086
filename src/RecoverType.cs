/*
 * The battle potions GUIRecoverCtrl sells and drinks.
 */
using UnityEngine;

public enum RecoverType {
	smallHP,
	bigHP,
	smallMP,
	bigMP
}
