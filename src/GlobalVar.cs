/*
 * Shared mutable statics: the loading scene name and x limits for the camera and for battle
 * scenes.
 */
using UnityEngine;

public static class GlobalVar {

	public static string LOADING_LEVEL_NAME = "Loading";

	// 摄像机范围
	public static float GAME_SCENE_XMIN = -2.5f;
	public static float GAME_SCENE_XMAX = 2.5f;

	// 战斗场景
	public static float BATTLE_SCENE_XMIN = -2f;
	public static float BATTLE_SCENE_XMAX = 2f;

}
