/*
 * Keeps the player's achievement counters and completion flags in static state, saves them to
 * PlayerPrefs as JSON encrypted by KMTools under keys built from charName, and compares them with
 * target thresholds loaded from a data file. LoadAchievement restores or resets the saved state,
 * LoadLocalAch fills the targets, and RefreshAch or RefreshAllAch test achievements against their
 * targets and pass progress to RefreshGameCenterAch, which reports to Game Center and remembers
 * the highest fraction sent. Achievement indices are 1-based and use slot index-1 in every array.
 * SelectPlayer changes the keys, so it must come before loading or saving a player's data.
 */
using UnityEngine;

public class AchievementCtrl : MonoBehaviour
{		
	protected const string keyString = "ach";
	protected const string password = "achieves";
	protected const string doneKeyString = "done";
	/// <summary>
	/// Running counters for the current player; null until LoadAchievement or SaveNull assigns it,
	/// so InitByMenuStart and RefreshAch need a load first.
	/// </summary>
	public static AchievementParam curAch;	
	/// <summary>
	/// Thresholds filled by LoadLocalAch; RefreshAch reads entry index-1, so the data file's order
	/// must match each entry's index field.
	/// </summary>
	protected static AchievementParam[] tarAch;
	protected static AchDone doneAch = new AchDone();
	
	/// <summary>
	/// Saved unencrypted under this fixed key, which does not include charName, so every player
	/// shares one entry.
	/// </summary>
	protected static string gameCenterDataPreName = "GameCenter";
	protected static AchGameCenter achGameCenter = new AchGameCenter();

	/// <summary>
	/// Prefix of both per-player PlayerPrefs keys; SelectPlayer replaces it.
	/// </summary>
	public static string charName = "kljdhcqevbimeehtr";
		
	/// <summary>
	/// Key of the encrypted counters, e.g. charName "p1" gives "p1ach".
	/// </summary>
	protected static string playerDatePrefsName {
		get{ return charName+keyString; }
	}
	protected static string doneDatePrefsName {
		get{ return charName+doneKeyString; }
	}
	
	public static AchievementParam[] GetAchTarget {
		get{ return tarAch; }
	}	
	public static AchDone GetAchState {
		get{ return doneAch; }
	}

	/// <summary>
	/// Unlike InitByGameStart, which zeroes them, this sets the two flags to 1 and lessThanTime to
	/// 100; RefreshAch cases 11 to 13 pass only when these values fall to or under their targets.
	/// </summary>
	public static void InitByMenuStart(){
		curAch.levels = 0;
		curAch.hardLevels = 0;
		
		curAch.dontBuildTowerInLevels = 1;
		curAch.dontATKInLevels = 1;
		curAch.lessThanTime = 100;
	}

	/// <summary>
	/// Zeroes only the per-level time and flag values; deaths, kills and the other running totals
	/// carry over.
	/// </summary>
	public static void InitByGameStart(){
		curAch.greaterThanTime = 0;
		curAch.lessThanTime = 0;
		curAch.dontBuildTowerInLevels = 0;
		curAch.dontATKInLevels = 0;
	}

	/// <summary>
	/// Does not reload, so LoadAchievement must follow to read the chosen player's data.
	/// </summary>
	public static void SelectPlayer(string prefsKey){
		charName = prefsKey;
	}

	/// <summary>
	/// Order matters: LoadAchievement replaces curAch, which would discard menu values set before
	/// it.
	/// </summary>
	public static void Init(){
		LoadAchievement();
		InitByMenuStart();
	}
		
	/// <summary>
	/// Writes three entries: counters and done flags, each serialized with JsonFx and encrypted
	/// with password, then Game Center progress as plain JSON. Only PlayerPrefs values are set;
	/// PlayerPrefs.Save is not called here.
	/// </summary>
	public static void SaveAchievement(){
		string encryptStr;
		string playerJson = JsonFx.Json.JsonWriter.Serialize(curAch);
		encryptStr = KMTools.Encrypt(playerJson,password);
		
		PlayerPrefs.SetString(playerDatePrefsName,encryptStr);
		
		
		string doneJson = JsonFx.Json.JsonWriter.Serialize(doneAch);		
		encryptStr = KMTools.Encrypt(doneJson,password);
		
		PlayerPrefs.SetString(doneDatePrefsName,encryptStr);

		
		string gameCenterStr = JsonFx.Json.JsonWriter.Serialize(achGameCenter);
		
		PlayerPrefs.SetString(gameCenterDataPreName,gameCenterStr);
		
	}

	/// <summary>
	/// When the counters entry is missing or decrypts to null or the text "null", SaveNull resets
	/// and rewrites both counters and done flags, ignoring any saved flags. Otherwise the counters
	/// are parsed and the flags loaded, and a missing flags entry is replaced by zeroes and written
	/// back. Game Center progress is read last and keeps its in-memory value when its entry is
	/// empty.
	/// </summary>
	public static void LoadAchievement(){
		string decryptStr;
		string encryptStr = GM.GetStr(playerDatePrefsName,string.Empty);
		decryptStr = KMTools.Decrypt(encryptStr,password);
		
		if(decryptStr == null || decryptStr == "null"){
			encryptStr = SaveNull();
		}else{
			curAch = ReadFileTool.JsonToClass<AchievementParam>(decryptStr);
			
			encryptStr = GM.GetStr(doneDatePrefsName , string.Empty);
			decryptStr = KMTools.Decrypt(encryptStr,password);
			
			if(decryptStr == null || decryptStr == "null"){
				// Clears the existing arrays in place, so they keep their length of 23.
				for(int i = 0;i < doneAch.isDone.Length;i++){
					doneAch.isDone[i] = 0;
					doneAch.isGot[i] = 0;
				}
				
				string json = JsonFx.Json.JsonWriter.Serialize(doneAch);							
				encryptStr = KMTools.Encrypt(json,password);
				
				PlayerPrefs.SetString(doneDatePrefsName,encryptStr);
				
			}else{
				doneAch = ReadFileTool.JsonToClass<AchDone>(decryptStr);				
			}
		}
		
		
		// Stored without encryption, so the raw string is parsed directly.
		decryptStr = GM.GetStr(gameCenterDataPreName , string.Empty);
		
		if(!string.IsNullOrEmpty(decryptStr)){
			achGameCenter = ReadFileTool.JsonToClass<AchGameCenter>(decryptStr);						
		}
		
		
		
		
	}		
	
	/// <summary>
	/// Resource path of the target table for the running game version; any other version yields an
	/// empty string.
	/// </summary>
	public static string addressTarAch {
		get{
			string str = string.Empty;
			switch(VersionsManager.instance.version){
				case VersionType.ChineseZombies:
					str = "data/achieve";
					break;
				case VersionType.TaoistVsZombies:
					str = "data/achieveTVZ";
					break;
			}	
			return str;
		}
	}

	/// <summary>
	/// Must run before RefreshAch, RefreshAllAch or RefreshGameCenterAch, which all index tarAch.
	/// </summary>
	public static void LoadLocalAch(){
		tarAch = ReadFileTool.AddressToClasses<AchievementParam>(addressTarAch);		
	}
				
	/// <summary>
	/// Resets to a fresh profile: zeroed flags and a new empty AchievementParam, both saved
	/// encrypted; Game Center progress is untouched. Returns the encrypted counters string.
	/// </summary>
	public static string SaveNull(){
		for(int i = 0;i < doneAch.isDone.Length;i++){
			doneAch.isDone[i] = 0;
			doneAch.isGot[i] = 0;
		}
		
		string json = JsonFx.Json.JsonWriter.Serialize(doneAch);							
		string encryptStr = KMTools.Encrypt(json,password);
		
		PlayerPrefs.SetString(doneDatePrefsName,encryptStr);
		
		curAch = new AchievementParam();
		
		json = JsonFx.Json.JsonWriter.Serialize(curAch);		
		encryptStr = KMTools.Encrypt(json,password);
		
		PlayerPrefs.SetString(playerDatePrefsName,encryptStr);
		
		return encryptStr;
	}	
	
	/// <summary>
	/// Uses each entry's own index field, visiting them in table order.
	/// </summary>
	public static void RefreshAllAch(){
		for(int i = 0; i < tarAch.Length;i++){
			RefreshAch(tarAch[i].index);
		}
	}

	/// <summary>
	/// Sends only improvements: a progress not above the stored value returns early, so repeated
	/// calls with one fraction report once. The 0 to 1 fraction goes out as a percentage, e.g. 30
	/// kills of 120 gives 0.25, sent as 25. Completion is stored as 1 only when the banner call
	/// returns true; otherwise it is reported again on later calls.
	/// </summary>
	public static void RefreshGameCenterAch(int index,float progress){		
		if(achGameCenter.progress[index-1] >= progress){
			return;
		}
		 
		
		GameCenterManager.Instance.ReportAchievement(tarAch[index-1].ID,progress*100);
		
		if(progress >= 1f){
			if(GameCenterManager.Instance.ShowDefaultAchievementCompletionBanner(tarAch[index-1].ID)){
				achGameCenter.progress[index-1] = 1f;				
			}
		}else{
			achGameCenter.progress[index-1] = progress;			
		}

	}	
	
	/// <summary>
	/// Once isDone is set, the achievement is only re-reported as complete. Otherwise its case
	/// compares one counter with its target: cases 1, 3, 7, 8, 10, 11, 12, 13, 16, 18 and 19 report
	/// only on completion, the rest also report the partial fraction. Case 3 needs levels above the
	/// target, not equal. isDone changes in memory only; SaveAchievement persists it.
	/// </summary>
	public static void RefreshAch(int index){
		if(doneAch.isDone[index-1] != 0){
			RefreshGameCenterAch(index,1);
			return;
		}
		switch(index){
		case 1:
			if(curAch.deaths >= tarAch[index-1].deaths) {
				doneAch.isDone[index-1] = 1;		
				RefreshGameCenterAch(index,1);
				return;
			}		
			break;
		case 2:
			if(curAch.deaths >= tarAch[index-1].deaths) {
				doneAch.isDone[index-1] = 1;		
				RefreshGameCenterAch(index,1);
				return;
			}
			// The float cast keeps the fraction from truncating to 0 under integer division; e.g.
			// 3 deaths against a target of 12 reports 0.25.
			RefreshGameCenterAch(index,(float)curAch.deaths/tarAch[index-1].deaths);
			break;
		case 3:
			if(curAch.levels > tarAch[index-1].levels) {
				doneAch.isDone[index-1] = 1;		
				RefreshGameCenterAch(index,1);	
				return;
			}
			break;
		case 4:
			if(curAch.kills >= tarAch[index-1].kills) {
				doneAch.isDone[index-1] = 1;
				RefreshGameCenterAch(index,1);
				return;
			}
			RefreshGameCenterAch(index,(float)curAch.kills/tarAch[index-1].kills);
			break;
		case 5:
			if(curAch.kills >= tarAch[index-1].kills) {
				doneAch.isDone[index-1] = 1;			
				RefreshGameCenterAch(index,1);
				return;
			}
			RefreshGameCenterAch(index,(float)curAch.kills/tarAch[index-1].kills);
			break;
		case 6:
			if(curAch.kills >= tarAch[index-1].kills) {
				doneAch.isDone[index-1] = 1;			
				RefreshGameCenterAch(index,1);
				return;
			}
			RefreshGameCenterAch(index,(float)curAch.kills/tarAch[index-1].kills);
			break;
		case 7:
			if(curAch.levels >= tarAch[index-1].levels) {
				doneAch.isDone[index-1] = 1;						
				RefreshGameCenterAch(index,1);
				return;
			}
			break;
		case 8:
			if(curAch.boxKeys >= tarAch[index-1].boxKeys) {
				doneAch.isDone[index-1] = 1;						
				RefreshGameCenterAch(index,1);
				return;
			}
			break;
		case 9:
			if(curAch.boxKeys >= tarAch[index-1].boxKeys) {
				doneAch.isDone[index-1] = 1;				
				RefreshGameCenterAch(index,1);
				return;
			}
			RefreshGameCenterAch(index,(float)curAch.boxKeys/tarAch[index-1].boxKeys);
			break;
		case 10:
			if(curAch.greaterThanTime >= tarAch[index-1].greaterThanTime) {
				doneAch.isDone[index-1] = 1;				
				RefreshGameCenterAch(index,1);
				return;
			}
			break;
		case 11:
			if(curAch.lessThanTime <= tarAch[index-1].lessThanTime) {
				doneAch.isDone[index-1] = 1;								
				RefreshGameCenterAch(index,1);
				return;
			}
			break;
		case 12:
			if(curAch.dontBuildTowerInLevels < tarAch[index-1].dontBuildTowerInLevels) {
				doneAch.isDone[index-1] = 1;								
				RefreshGameCenterAch(index,1);
				return;
			}
			break;
		case 13:
			if(curAch.dontATKInLevels < tarAch[index-1].dontATKInLevels) {
				doneAch.isDone[index-1] = 1;								
				RefreshGameCenterAch(index,1);
				return;
			}
			break;
		case 14:
			if(curAch.buildTowers >= tarAch[index-1].buildTowers) {
				doneAch.isDone[index-1] = 1;								
				RefreshGameCenterAch(index,1);
				return;
			}
			RefreshGameCenterAch(index,(float)curAch.buildTowers/tarAch[index-1].buildTowers);
			break;
		case 15:
			if(curAch.buildTowers >= tarAch[index-1].buildTowers) {
				doneAch.isDone[index-1] = 1;								
				RefreshGameCenterAch(index,1);
				return;
			}
			RefreshGameCenterAch(index,(float)curAch.buildTowers/tarAch[index-1].buildTowers);
			break;
		case 16:
			if(curAch.charLevel >= tarAch[index-1].charLevel) {
				doneAch.isDone[index-1] = 1;								
				RefreshGameCenterAch(index,1);
				return;
			}
			break;
		case 17:
			if(curAch.allCharsLevels >= tarAch[index-1].allCharsLevels) {
				doneAch.isDone[index-1] = 1;				
				RefreshGameCenterAch(index,1);
				return;
			}
			RefreshGameCenterAch(index,(float)curAch.allCharsLevels/tarAch[index-1].allCharsLevels);
			break;
		case 18:
			if(curAch.upgradeEquipCount >= tarAch[index-1].upgradeEquipCount) {
				doneAch.isDone[index-1] = 1;								
				RefreshGameCenterAch(index,1);
				return;
			}
			break;
		case 19:
			if(curAch.upgradeEquipFails >= tarAch[index-1].upgradeEquipFails) {
				doneAch.isDone[index-1] = 1;				
				RefreshGameCenterAch(index,1);
				return;
			}
			break;
		case 20:
			if(curAch.upgradeEquipCount >= tarAch[index-1].upgradeEquipCount) {
				doneAch.isDone[index-1] = 1;						
				RefreshGameCenterAch(index,1);
				return;
			}
			RefreshGameCenterAch(index,(float)curAch.upgradeEquipCount/tarAch[index-1].upgradeEquipCount);
			break;
		
		case 21:
			if(curAch.levels >= tarAch[index-1].levels) {
				doneAch.isDone[index-1] = 1;								
				RefreshGameCenterAch(index,1);
				return;
			}
			RefreshGameCenterAch(index,(float)curAch.levels/tarAch[index-1].levels);
			break;
		case 22:
			if(curAch.hardLevels >= tarAch[index-1].hardLevels) {
				doneAch.isDone[index-1] = 1;								
				RefreshGameCenterAch(index,1);
				return;
			}
			RefreshGameCenterAch(index,(float)curAch.hardLevels/tarAch[index-1].hardLevels);
			break;
		case 23:
			if(curAch.hardLevels >= tarAch[index-1].hardLevels) {
				doneAch.isDone[index-1] = 1;								
				RefreshGameCenterAch(index,1);
				return;
			}
			RefreshGameCenterAch(index,(float)curAch.hardLevels/tarAch[index-1].hardLevels);
			break;			
		}
	}
	
	/// <summary>
	/// Marks the reward collected, in memory only until SaveAchievement; isDone is not checked
	/// first.
	/// </summary>
	public static void GotEvent(int index){
			doneAch.isGot[index-1] = 1;
	}
	
}


/// <summary>
/// Serves both as the running counters in curAch and as per-achievement targets in tarAch; each
/// achievement reads only the field its RefreshAch case tests.
/// </summary>
public class AchievementParam{

	public int index;
	public string ID = string.Empty;

	/// <summary>
	/// Looked up on every access, e.g. index 4 reads key "AchName4".
	/// </summary>
	public string name{
		get{ return Localization.instance.Get("AchName"+index);}
	}
	public string desc{
		get{ return Localization.instance.Get("AchDesc"+index);}			
	}

	public int deaths;
	public int levels;
	public int kills;
	public int boxKeys;
	
	public int greaterThanTime;
	public int lessThanTime;
	
	public int dontBuildTowerInLevels;
	public int dontATKInLevels;
	
	public int buildTowers;

	public int charLevel;
	public int allCharsLevels;
	public int upgradeEquipFails;
	public int upgradeEquipCount;
	
	public int hardLevels;
	
	public int gameCenterPoints;
	public int copper;
	public int gold;
	public int EXP;


	/// <summary>
	/// Shallow copy; all fields are ints or strings, so the copy shares no mutable state with the
	/// source.
	/// </summary>
	public AchievementParam Copy(){
		return (AchievementParam)MemberwiseClone();
	}
	
};

/// <summary>
/// One slot per achievement at index-1; 23 slots cover RefreshAch cases 1 to 23.
/// </summary>
public class AchDone{
	public int[] isDone = new int[23];
	public int[] isGot = new int[23];
}

/// <summary>
/// Highest fraction, 0 to 1, reported for each achievement at slot index-1.
/// </summary>
public class AchGameCenter{
	public float[] progress = new float[23];
	
}
