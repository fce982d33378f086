/*
 * Selects a save slot, then re-initialises achievements and menu data for it before opening the
 * detail panel.
 */
using UnityEngine;

public class BtnSelectPlayer : MonoBehaviour {
	public int slot = 1;
	
	void OnClick()
	{
		GM.SelectPlayer(slot);

		AchievementCtrl.Init();
		MenuCtrl.self.LoadPlayerData();
		MenuCtrl.self.Init();

		MenuCtrl.self.ToDetailPanel();
	}
}
