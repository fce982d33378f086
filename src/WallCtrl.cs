/*
 * Runs the offer-wall screen. Every 124 frames, LateUpdate places the wall buttons once, swaps
 * them if the wall type changed, and refreshes the labels when the point balance moves. The wall
 * type follows the language, YouMi for Chinese and Tapjoy otherwise, and it decides where points
 * are read, shown and cleared. Redeeming turns the cached balance into gold or experience, saves,
 * zeroes the provider's points, refreshes the cache and closes the panel.
 */
using UnityEngine;


public class WallCtrl : MonoBehaviour {
	public UILabel labScore;
	public UILabel labRedeemGold;
	public UILabel labRedeemEXP;
	public UITable iapTable;
	
	public GameObject pnlWall;
	public GameObject freeBtnPrefab;
	public GameObject btnWallInCommonPrefab;
	public GameObject btnWallInCommonParent;
	
	public GameObject btnWallInIAPPrefab;
	public GameObject btnWallInIAPParent;
	
	public GameObject buttonsParent;
	public GameObject youmiButtonsPrefab;
	public GameObject tapjoyButtonsPrefabiOS;
	public GameObject tapjoyButtonsPrefabAndroid;
	
	private const string WALL_Prefs_KEY = "WallType";
	public static WallCtrl instance;
	bool isInit;
	GameObject currentButtons;
	/// <summary>
	/// Starts at -1 so the first poll differs from any real balance and fills the labels.
	/// </summary>
	int currentScore = -1;
	
	void Awake(){
		instance = this;
	}
	void Start(){
		
	}
	void LateUpdate(){
		if(Time.frameCount % 124 == 0){
			InitWall();
			if(currentScore != score){
				Refresh();
			}
		}
	}
	void InitWall(){
		if(isInit){
			// currentWallType records the type the current buttons were built for, so a language change
			// rebuilds them.
			if(currentWallType != (int)wallType){
				RePlaceButtons();
			}
		}else{
			// Buttons are inserted only once this reports true.
			if(isShowADWall){
		        InsButtons();
				isInit = true;
			}
		}
	}
	void Refresh(){
		currentScore = score;
		labScore.text = currentScore.ToString();
		
		labRedeemGold.text = redeemGoldCount.ToString();
		labRedeemEXP.text = redeemEXPCount.ToString();
	}
	
	//----------- 根据游戏的类型设置墙的类型
	public bool isShowADWall{
		get {
			bool b = false;
			return b;
		}
	}
	public enum WallType{
		YouMi = 1,
		TapJoy = 2
	}
	
#region set wall type here
	public static WallType wallType{
		get{
			
			
			int i = 1;
			if(Localization.instance.currentLanguage == "Chinese"){
				i = 1;
			}else{
				i = 2;
			}
			
			return (WallType)i;
		}
	}
#endregion
	
	//----- 设置元数据
	public int score{
		get{
			return wallType == WallType.YouMi ? KMYouMi.PointsRemained () : TapjoyPlugin.QueryTapPoints();
		}
	}
	int redeemGoldCount{
		get{
			// Uses the balance cached by Refresh, not the live one: 57 points give 5 gold.
			return currentScore/10;
		}
	}
	int redeemEXPCount{
		get{
			// 57 points give 285 experience.
			return currentScore * 5;
		}
	}
	
	// select and insert Buttons
	void InsButtons(){
		KMTools.AddGameObj(iapTable.gameObject,freeBtnPrefab,true);
		iapTable.repositionNow = true;

		GameObject wallBtn = KMTools.AddGameObj(btnWallInCommonParent,btnWallInCommonPrefab,true);
		if(!(btnWallInCommonPrefab.activeSelf)){
			KMTools.SetActive(wallBtn,false);
		}
		wallBtn = KMTools.AddGameObj(btnWallInIAPParent,btnWallInIAPPrefab,true);
		if(!(btnWallInIAPParent.activeSelf)){
			KMTools.SetActive(wallBtn,false);
		}
		
		if(wallType == WallType.YouMi){
			currentButtons = KMTools.AddGameObj(buttonsParent,youmiButtonsPrefab,true);
		}else{
			currentButtons = AddTapjoyButtons();
		}
		// New buttons start hidden when their parent is inactive.
		if(!(buttonsParent.activeSelf)){
			KMTools.SetActive(currentButtons,false);
		}
		currentWallType = (int)wallType;
	}
	
	void RePlaceButtons(){
		// The old set is destroyed before the new one is added under the same parent.
		Destroy(currentButtons);
		if(wallType == WallType.YouMi){
			currentButtons = KMTools.AddGameObj(buttonsParent,youmiButtonsPrefab,true);
		}else{
			currentButtons = AddTapjoyButtons();
		}
		if(!(buttonsParent.activeSelf)){
			KMTools.SetActive(currentButtons,false);
		}
		currentWallType = (int)wallType;
	}
	
	GameObject AddTapjoyButtons(){
		return KMTools.AddGameObj(buttonsParent,tapjoyButtonsPrefabAndroid,true);
	}
	
	/// <summary>
	/// Static, so the recorded type outlives this object and carries across scenes.
	/// </summary>
	static int currentWallType = 0;
	
	void BtnRedeemGold(){
		if(redeemGoldCount > 0){
			Debug.Log("redeem gold");
			GM.AddGold(redeemGoldCount);
			GM.SavePlayerData();
			if(wallType == WallType.YouMi){
				KMYouMi.PointsClear();
			}else{
				// Tapjoy is cleared by spending the whole queried balance.
				TapjoyPlugin.SpendTapPoints(TapjoyPlugin.QueryTapPoints());
			}
			Refresh();
			CloseWallPanel();
		}
	}
	
	void BtnRedeemEXP(){
		if(redeemEXPCount > 0)
		{
			Debug.Log("redeem exp");
			GM.AddEXP(redeemEXPCount);
			GM.SavePlayerData();
			if(wallType == WallType.YouMi){
				KMYouMi.PointsClear();
			}else{
				TapjoyPlugin.SpendTapPoints(TapjoyPlugin.QueryTapPoints());
			}
			Refresh();
			CloseWallPanel();
		}
	}
	
	
	
	public void OpenWallPanel(){
		KMTools.SetActive(pnlWall,true);
	}
	void CloseWallPanel(){
		KMTools.SetActive(pnlWall,false);
	}
	
	public void BtnToWall(){
		if(wallType == WallType.TapJoy){
			 TapjoyPlugin.ShowOffers();
		}else{
			KMYouMi.ShowYouMiWall();
		}
	}
}
