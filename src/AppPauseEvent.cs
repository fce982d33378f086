/*
 * Reloads on the callback the engine sends as the script starts, then saves on a pause and
 * reloads on the resume, alternating; battle data follows while GameCtrl.self is non-null.
 */
using UnityEngine;

public class AppPauseEvent : MonoBehaviour {
	
	private int enter = 0;
	
	private void OnApplicationPause ()
	{
		enter++;
		if (enter == 1) {
			//进来
			GM.LoadPlayerDate ();
			if(GameCtrl.self != null)
			{
				GM.LoadBattleData();
			}
		} 
		else if (enter > 1) {
			// 被打断
			enter = 0;
			GM.SavePlayerData ();
			if(GameCtrl.self != null)
			{
				GM.SaveBattleData();
			}
		}
	}
}
