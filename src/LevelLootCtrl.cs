/*
 * Runs the post-level loot chests. Opening a box spends a key when one is held; otherwise it
 * charges half the level's gold loot after a confirm popup. One roll from 0 to 100 then picks
 * gold, equipment, copper or experience, with odds that depend on difficulty. Level stats are read
 * once in Start, and the chosen box receives the reward prefab and label.
 */
using UnityEngine;


public class LevelLootCtrl : MonoBehaviour {
	
	public GameObject preLootCopper;
	public GameObject preLootGold;
	public GameObject preLootEXP;
	public GameObject preLootEquip;
	
	public GameObject preOpenEffect;
	
	public UILabel labGold;
	public UILabel labKeyCount;
	
	protected StatLevel level;
	
	protected int boxCount = 4;
	protected int keyCount = 1;
	public int GetKeyCount{
		get {return keyCount;}
	}
	
	/// <summary>
	/// Integer half of lootGold, so 15 gives 7.
	/// </summary>
	protected int openBoxNeedGold{
		get {return level.lootGold/2;}
	}
	protected string txtDesc = string.Empty;
	
	protected GUIBtnLootBox currentBox;
	protected int oddsGold{
		get{
			int odds = 1;
			switch(GM.difficulty){
			case Difficulty.Easy:
				odds = 2;
				break;
			case Difficulty.Normal:
				odds = 4;
				break;
			case Difficulty.Hard:
				odds = 6;
				break;
			}
			return odds;
		}
	}
	protected int oddsEquip{
		get{
			int odds = 0;
			switch(GM.difficulty){
			case Difficulty.Easy:
				odds = 1;
				break;
			case Difficulty.Normal:
				odds = 2;
				break;
			case Difficulty.Hard:
				odds = 3;
				break;
			}
			return odds;
		}
	}
	
	protected int r,count;
	
	protected GUIPopupCtrl popup;
	
	public static LevelLootCtrl self;
	private void Awake(){
		self = this;
	}
	// Use this for initialization
	void Start () {
		level = GM.GetStatLevel();
		popup = GUIPopupCtrl.self;
	}
	public void BtnLootBoxEvent(GUIBtnLootBox box){
		currentBox = box;
		if(keyCount <= 0){
			if(GM.IsHasGold(openBoxNeedGold)){
				popup.winContinue.Play(true);
				labGold.text = openBoxNeedGold.ToString();
			}
			else{
				popup.comCashOut.Play(true);
			}
		}else{
			OpenBoxEvent();
		}
	}
	/// <summary>
	/// Does not check gold itself; when no key is left, BtnLootBoxEvent must confirm GM.IsHasGold
	/// first.
	/// </summary>
	public void OpenBoxEvent(){
		if(keyCount <= 0){
			GM.PayCash(0,openBoxNeedGold);
		}
		else{
			keyCount --;
			labKeyCount.text = keyCount.ToString();
		}
		RandomLoot();
	}
	protected void RandomLoot(){
		// Integer Range excludes the max, so r runs from 0 to 100. On Hard, 0 to 5 gives gold, 6
		// to 8 equipment, 9 to 59 copper and 60 to 100 experience.
		r = Random.Range(0,101);
		
		if(r < oddsGold){
			LootGold();
		}else if(r < oddsEquip + oddsGold){
			LootEquip();
		}else if( r < 60){
			LootCopper();
		}else{
			LootEXP();
		}
	}
	
	protected void LootCopper(){
		switch(GM.difficulty){
		case Difficulty.Easy:
			count = level.lootCopper;
			break;
		case Difficulty.Normal:
			// Integer maths, so 50 copper becomes 70 on Normal and 90 on Hard.
			count = level.lootCopper * 140 /100;
			break;
		case Difficulty.Hard:
			count = level.lootCopper * 180 /100;
			break;
		}
		GM.IncomeCash(count,0);
		currentBox.OpenEvent(preLootCopper,count.ToString());
	}
	protected void LootGold(){
		GM.IncomeCash(0,level.lootGold);
		currentBox.OpenEvent(preLootGold,level.lootGold.ToString());
	}
	protected void LootEquip(){
		// r is reused as the bag index; -1 means no free bag slot, so copper is given instead.
		r = GM.FindEmptyBagIndexOfBag();
		if(r != -1){
			GM.AddPropInSlot(level.lootEquip, 1, r);
			currentBox.OpenEvent(preLootEquip,GM.FindEquipStat(level.lootEquip,1).Name);
		}else{
			LootCopper();
		}
	}
	protected void LootEXP(){
		switch(GM.difficulty){
		case Difficulty.Easy:
			count = level.lootEXP;
			break;
		case Difficulty.Normal:
			count = level.lootEXP * 140 /100;
			break;
		case Difficulty.Hard:
			count = level.lootEXP * 180 /100;
			break;
		}
		GM.ObtainEXP(count);
		currentBox.OpenEvent(preLootEXP,count.ToString());
	}
	
	public void GetBoxKey(){
		keyCount++; 
		labKeyCount.text = keyCount.ToString();
	}
}
