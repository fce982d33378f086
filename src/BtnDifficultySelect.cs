/*
 * Difficulty button for the selected level. Clicks go to DifficultyCtrl, score reads this
 * difficulty's saved result, and Lock shows the lock sprite and disables the collider so clicks
 * stop.
 */
using UnityEngine;

public class BtnDifficultySelect : MonoBehaviour {
	protected const string lockName = "dlg_check_lock";
	public Difficulty difficulty = Difficulty.Easy;
	public UISprite commonSpr;
	
	public int score{
		get{
			return GM.GetLevelScore(LevelSelectCtrl.self.level.levelName,difficulty.ToString());
		}
	}
	
	void OnClick(){
		DifficultyCtrl.self.BtnDifficultySelect(this);
	}
	
	public void Lock(){
		commonSpr.spriteName = lockName;
		commonSpr.MakePixelPerfect();
		collider.enabled = false;
	}
	public void UnLock(){
		collider.enabled = true;	
	}
}
