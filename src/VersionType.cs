/*
 * Game editions; VersionsManager picks the atlas and AchievementCtrl the achievement table by it.
 */
using UnityEngine;

public enum VersionType {
	ChineseZombies,
	TaoistVsZombies
}
