/*
 * Shows tips by playing their tweens. The unlock tip uses the tower key as the sprite name and
 * fills the name and description from the level 1 stats.
 */
using UnityEngine;

public class TipCtrl : MonoBehaviour {
	public static TipCtrl self;
	
	public UIButtonTween tutorial01;
	public UIButtonTween unlockTower;
	
	public UISprite sprTowerIcon;
	public UILabel labTowerName;
	public UILabel labTowerDesc;
	
	private void Awake(){
		self = this;
	}
	public void DisplayTutorial(){
		tutorial01.Play(true);
	}
	public void DisplayUnlockTower(string strkey){
		unlockTower.Play(true);
		sprTowerIcon.spriteName = strkey;
		
		StatTower stat = GM.FindTowerStat(strkey,1);
		labTowerDesc.text = stat.Desc;
		labTowerName.text = stat.Name;
	}
}
