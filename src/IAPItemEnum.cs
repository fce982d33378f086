/*
 * Store items; IAPController appends the name to the store prefix, so each name is an IAPItems
 * product suffix.
 */
using UnityEngine;

public enum IAPItemEnum {
	Gold1,
	LittleGolds,
	FewGold,
	SomeGold,
	MoreGold,
	LotsOfGold,
	FewSkillPoints,
	SomeSkillPoints,
	MoreSkillPoints,
	LotsOfSkillPoints,
	libao
}
