/*
 * A click selects a save slot and opens a confirmation dialog. BtnSet then clears that slot's
 * player data, its plot-read flag, every level listed under allLevelParent, and its achievements.
 */
using UnityEngine;

public class BtnSetSave : MonoBehaviour
{
	public GameObject dialog;
	public int slot = 0;
	
	void OnClick()
	{
		GM.SelectPlayer(slot);

		KMTools.SetActive(dialog, true);
	}
	
	void BtnSet()
	{
		GM.SaveNull();
		GM.SavePlotRead(false);

		foreach (var parent in allLevelParent) 
		{
			foreach (var level in parent.smallLevel) 
			{
				GM.SetLevel(level.levelName);
			}
		}

		AchievementCtrl.SaveNull();
	}
	public BigLevel[] allLevelParent;

}
