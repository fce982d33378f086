/*
 * What a fighter (hero, enemy, boss, tower) is doing; Static is frozen or stunned.
 */
using UnityEngine;

public enum CharState {
	Idle,
	Move,
	Attack,
	UnderAttack,
	Static,
	Death
}
