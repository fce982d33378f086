/*
 * On click, asks AchievementCtrl to refresh every achievement.
 */
using UnityEngine;

public class BtnRefreshGameCenterAch : MonoBehaviour
{
	
	void OnClick()
	{
		AchievementCtrl.RefreshAllAch();
	}

}
