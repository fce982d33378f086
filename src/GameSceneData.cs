/*
 * The battle's running totals in GM.gameData: copper and EXP gained so far in this fight. GM saves
 * and loads it as encrypted JSON.
 */
using UnityEngine;

public class GameSceneData {
	public int copperCount;
	public int EXPCount;
}
