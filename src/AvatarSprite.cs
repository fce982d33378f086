/*
 * Speakers of a Plot; an avatar's name is also its head sprite's name. Tip and Title are not
 * speakers: they add a tip prefab or a title line.
 */
using UnityEngine;

public enum AvatarSprite {
	Tip,
	Title,
	avatar_xiaodao,
	avatar_HuMei,
	avatar_Farmer,
	avatar_Cateran,
	avatar_CateranThin,
	avatar_ZombieEmperor,
	avatar_Master,
	avatar_KingOfMedicine,
	avatar_Unknown,
	avatar_Siren
}
