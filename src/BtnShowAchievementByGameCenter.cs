/*
 * On click, opens the Game Center achievements view through GameCenterManager.
 */
using UnityEngine;

public class BtnShowAchievementByGameCenter : MonoBehaviour
{
	
	void OnClick()
	{
		GameCenterManager.Instance.ShowAchievements();
	}

}
