/*
 * Shows each stat of a tower as text and as a slider. The slider value is the stat divided by the
 * same tower's level-10 stat, looked up with the same key.
 */
using UnityEngine;

public class ValueDetailForTower : MonoBehaviour {
	public UILabel txtHP;
	public UISlider slHP;
	public UILabel txtATK;
	public UISlider slATK;
	public UILabel txtDEF;
	public UISlider slDEF;
	public UILabel txtLifeTime;
	public UISlider slLifeTime;
	public UILabel txtForce;
	public UISlider slForce;
	public UILabel txtHit;
	public UISlider slHit;
	public UILabel txtNeedMP;
	public UISlider slNeedMP;


	public void Refresh(StatTower s)
	{
		StatTower maxStat = GM.FindTowerStat(s.strKey,10);
		
		txtHP.text = s.HP.ToString();
		// Multiplying by 1.0f gives float division, e.g. HP 30 against a level-10 HP of 120 gives
		// 0.25.
		slHP.sliderValue = s.HP*1.0f/maxStat.HP;
		
		txtATK.text = s.ATK.ToString();
		slATK.sliderValue = s.ATK*1.0f/maxStat.ATK;
			
		txtDEF.text = s.DEF.ToString();
		slDEF.sliderValue = s.DEF*1.0f/maxStat.DEF;
			
		txtLifeTime.text = s.lifeTime + "s";
		slLifeTime.sliderValue = s.lifeTime/maxStat.lifeTime;
		
		txtForce.text = s.force.ToString();
		slForce.sliderValue = s.force / maxStat.force;
		
		txtHit.text = s.hitRecover.ToString();
		slHit.sliderValue = s.hitRecover / maxStat.hitRecover;
			
		txtNeedMP.text = s.needMP.ToString();
		slNeedMP.sliderValue = s.needMP*1.0f/maxStat.needMP;
		
		// Child tables are repositioned because the label text widths may have changed.
		UITable[] childTables = gameObject.GetComponentsInChildren<UITable>();
		foreach (UITable t in childTables)
			t.repositionNow = true;
	}
}
