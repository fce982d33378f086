/*
 * Central static store for the game. LoadJsonData reads the stat tables once, and the Find methods
 * return copies of their rows. SelectPlayer picks one of three pairs of PlayerPrefs keys.
 * LoadPlayerDate then fills the private playerData and rebuilds six equipped-item caches. Most
 * mutators change playerData and call SavePlayerData, which encrypts the JSON into both keys. The
 * call order is LoadJsonData before any lookup or load, SelectPlayer before loading, and
 * LoadPlayerDate before any accessor, since playerData is otherwise null. Scores and the plot flag
 * live in separate per-slot PlayerPrefs ints.
 */
using JsonFx.Json;
using UnityEngine;


public static class GM {
	#region 场景数据
	public const string LoadingName = "Loading";
	public static string currentSceneName = "Menu";   // loading场景前的场景，用于标识切换场景
	public static string currentLevelName = "InitLevel_1_0";   // 当前的关卡名字
	public static Difficulty difficulty = Difficulty.Normal;
	public static bool isStart = false;   // 是否开始游戏了
	
	public static string newestLevelOfUnlockLevel = "InitLevel_1_1";  // 当前最近的解锁关卡名GM.newestLevelOfUnlockLevel
	public static int newestLevelIndex = 1;

	/// <summary>
	/// Records the target in currentSceneName and loads the scene named LoadingName, not the target
	/// itself.
	/// </summary>
	public static void GoToScene (string sceneName)
	{
		currentSceneName = sceneName;
		Application.LoadLevel (GM.LoadingName);
	}
	#endregion
	#region 玩家数据

	#region 角色数据

	/// <summary>
	/// These read-only views go straight to playerData, so they throw a NullReferenceException
	/// until LoadPlayerDate has run.
	/// </summary>
	public static int copperCount {
		get {
			return playerData.playerCopper;
		}
	}	// 玩家拥有的铜钱
	public static int goldCount {
		get {
			return playerData.playerGold;
		}
	}		// 玩家拥有的金币
	public static int pointCount {
		get {
			return playerData.playerPoint;
		}
	}	// 玩家升级点数
	/// <summary>
	/// Searched afresh on every read and returns a new copy, or null when the table has no row for
	/// charLevel.
	/// </summary>
	private static StatChar statChar {
		get {
			return FindStatCharByLevel (playerData.charLevel);
		}
	}		// 玩家当前属性
	/// <summary>
	/// Cached equipment rows that mirror the equipped keys and levels in playerData. LoadPlayerDate
	/// rebuilds them, SetEquipped updates them, and null means the slot is empty.
	/// </summary>
	private static StatEquip statWeapon;		// 玩家装备的武器
	private static StatEquip statHelmet;		// 玩家装备的头盔
	private static StatEquip statArmor;			// 玩家装备的铠甲
	private static StatEquip statNecklace;		// 玩家装备的项链
	private static StatEquip statBoot;			// 玩家装备的靴子
	private static StatEquip statRing;			// 玩家装备的戒指
	
	/// <summary>
	/// Filled by LoadBattleData and written out by SaveBattleData.
	/// </summary>
	public static GameSceneData gameData;

	#endregion
	#region 道具信息
	/// <summary>获取玩家拥有的道具
	/// 		有的道具：key
	/// 		道具数：level
	/// </summary>
	public static string[] bagPropsStrkey {
		// Returns playerData's own array, not a copy, so writes through it change the save; entry
		// i pairs with bagPropsLevelOrCount[i].
		get {
			return playerData.bagProps;
		}
	}
	
	/// <summary>
	/// Also the live array. It holds an equipment level or a goods quantity for the key at the same
	/// index, and UpgradeEquip writes into it directly.
	/// </summary>
	public static int[] bagPropsLevelOrCount {
		get {
			return playerData.PropLevelOrCount;
		}
	}
	#endregion
	#region 塔
	/// <summary>
	/// 已解锁的塔的key
	/// </summary>
	public static string[] unlockTowerStrKey {
		get {
			return playerData.existingTower;
		}
	}
	
	/// <summary>
	/// Live array parallel to unlockTowerStrKey: towerLevel[i] is the level of the tower whose key
	/// is at index i.
	/// </summary>
	public static int[] towerLevel {
		get {
			return playerData.towerLevel;
		}
	}
	#endregion
	#region 关卡信息

	#endregion
	#endregion
	
	#region 游戏数据 Json data
	// 数据文件地址
	private const string addressChar = "data/char";
	/// <summary>
	/// LoadJsonData hands each address to ReadFileTool.AddressToClasses to fill the table of the
	/// same kind.
	/// </summary>
	private const string addressTower = "data/tower";
	private const string addressGood = "data/goods";
	private const string addressEquip = "data/equip";
	private const string addressEnemy = "data/enemy";
	private const string addressLevel = "data/level";
	private const string addressBoss = "data/boss";

	// 角色属性
	private static StatChar[] allStatChars;
	/// <summary>
	/// Linear search by level that returns a Copy, so callers may alter the result without touching
	/// the table; null when no row matches. Throws if LoadJsonData has not filled allStatChars.
	/// </summary>
	public static StatChar FindStatCharByLevel (int lv)
	{
		for (int i = 0; i < allStatChars.Length; i++) {
			if (lv == allStatChars [i].level) {
				return allStatChars [i].Copy ();
			}
		}
		return null;
	}
	
	// 塔属性
	private static StatTower[] allStatTowers;
	/// <summary>
	/// 查找当前等级的塔
	/// </summary>
	public static StatTower FindTowerStat (string strKey)
	{
		// Uses the tower's saved level; a key not yet unlocked is looked up at level 1.
		return FindTowerStat (strKey, FindTLevelByStrKey (strKey));
	}
	
	/// <summary>
	/// On a miss it returns a default-constructed StatTower, never null, so a null check cannot
	/// detect a missing row.
	/// </summary>
	public static StatTower FindTowerStat (string strKey, int level)
	{
		StatTower tower = new StatTower ();
		for (int i = 0; i < allStatTowers.Length; i++) {
			if (allStatTowers [i].strKey == strKey && allStatTowers [i].level == level) {
				tower = allStatTowers [i].Copy ();
				return tower;
			}
		}
		return tower;
	}
	
	/// <summary>
	/// 根据str key寻找等级
	/// </summary>
	public static int FindTLevelByStrKey (string strKey)
	{
		// Scans existingTower and reads towerLevel at the same index; returns 1 when the key is
		// absent.
		for (int i = 0; i < playerData.existingTower.Length; i++) {
			if (strKey == playerData.existingTower [i]) {
				return playerData.towerLevel [i];
			}
		}
		return 1;
	}
	
	// 物品属性
	private static StatGoods[] allStatGoods;
	/// <summary>
	/// The first row with the key wins; a miss yields a default StatGoods rather than null.
	/// </summary>
	public static StatGoods FindGoodsStat (string strKey)
	{
		StatGoods gs = new StatGoods ();
		for (int i = 0; i < allStatGoods.Length; i++) {
			if (allStatGoods [i].strKey == strKey) {
				gs = allStatGoods [i].Copy ();
				break;
			}
		}
		return gs;
	}
	
	// 装备属性
	private static StatEquip[] allStatEquipment;
	/// <summary>
	/// Key and level must both match. UpgradeEquip asks for level + 1 here, so the equip table must
	/// hold a row for the next level; a miss returns a default StatEquip.
	/// </summary>
	public static StatEquip FindEquipStat (string strKey, int level)
	{
		StatEquip stateEquip = new StatEquip ();
		for (int i = 0; i < allStatEquipment.Length; i++) {
			if (strKey == allStatEquipment [i].strKey && level == allStatEquipment [i].level) {
				stateEquip = allStatEquipment [i].Copy ();
				break;
			}
		}
		return stateEquip;
	}
	
	// 敌人属性
	private static StatEnemy[] allStatEnemies;
	/// <summary>
	/// There is no break, so every match overwrites t and with duplicate keys the last row wins. A
	/// miss gives a default StatEnemy.
	/// </summary>
	public static StatEnemy FindEnemyStat (string strkey)
	{
		StatEnemy t = new StatEnemy ();
		foreach (var item in allStatEnemies) {
			if (item.strKey == strkey) {
				t = item.Copy ();
			}
		}
		return t;
	}
	
	// 关卡信息
	private static StatLevel[] allStatLevel;

	/// <summary>
	/// 得到关卡第一波的信息
	/// </summary>
	public static StatLevel GetStatLevel ()
	{
		// Looks up currentLevelName and returns a copy; on a miss it logs and returns a default
		// StatLevel.
		foreach (var item in allStatLevel) {
			if (item.level == currentLevelName) {
				return item.Copy ();
			}
		}
		Debug.Log ("debug");
		return new StatLevel ();
	}

	/// <summary>
	/// 得到关卡第一波的信息
	/// </summary>
	public static StatLevel GetStatLevel (string levelName)
	{
		// Unlike the overload above, returns the table's own instance, so changes to it affect
		// later lookups; returns null on a miss.
		foreach (var item in allStatLevel) {
			if (item.level == levelName) {
				return item;
			}
		}
		return null;
	}
	
	// boss信息
	private static StatEnemy[] allStatBoss;
	/// <summary>
	/// Finds the row for newestLevelOfUnlockLevel and returns a copy, or null if that name has no
	/// row.
	/// </summary>
	public static StatLevel FindLastUnlockStatLevel ()
	{
		foreach (var item in allStatLevel) {
			if (item.level == newestLevelOfUnlockLevel) {
				return item.Copy ();
			}
		}
		return null;
	}



	/// <summary>
	/// Searches the separate boss table loaded from addressBoss and returns a copy. A miss gives
	/// null, where FindEnemyStat returns a default object.
	/// </summary>
	public static StatEnemy FindBossStat (string strkey)
	{
		foreach (var item in allStatBoss) {
			if (item.strKey == strkey) {
				return item.Copy ();
			}
		}
		return null;
	}


	#endregion

	#region 直接读取的，避免玩家修改的数据

	/// <summary>
	/// Falls back to the level-1 row when charLevel has no row: a saved charLevel of 7 with no
	/// level-7 row yields level-1 stats. Each read runs the search up to twice.
	/// </summary>
	public static StatChar getStatChar {
		get {
			return (statChar == null) ? FindStatCharByLevel (1) : statChar;
		}
	}
	
	/// <summary>
	/// Returns the fixed starting weapon key when no weapon is cached, the same key SaveNull
	/// equips.
	/// </summary>
	public static string getStrKeyWeapon {
		get {
			return (statWeapon == null) ? "equip_weapon_01" : statWeapon.strKey;
		}
	}
	
	#endregion

	#region 提升升级效果

	public static void UpgradeChar ()
	{
		// Only raises the level; it neither charges points nor saves, so the caller must call
		// SavePlayerData.
		playerData.charLevel++;
	}

	/// <summary>
	/// The first pass refuses a key already present. The second writes the key into the first null
	/// or empty entry at level 1, and returns false if all 10 entries are taken. Example: with
	/// entries [T0001, empty, ...], key T0002 fills index 1. Does not save.
	/// </summary>
	public static bool UnlockTower (string strKey)
	{
		for (int i = 0; i < unlockTowerStrKey.Length; i++) {
			if (!string.IsNullOrEmpty (unlockTowerStrKey [i])
				&& unlockTowerStrKey [i] == strKey) {
				return false;
			}
		}
		for (int i = 0; i < unlockTowerStrKey.Length; i++) {
			if (string.IsNullOrEmpty (unlockTowerStrKey [i])) {
				playerData.existingTower [i] = strKey;
				playerData.towerLevel [i] = 1;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Raises every entry whose key matches, with no upper limit and no save.
	/// </summary>
	public static void UpgradeTower (string strKey)
	{
		for (int i = 0; i < playerData.existingTower.Length; i++) {
			if (playerData.existingTower [i] == strKey) {
				playerData.towerLevel [i]++;
			}
		}
	}

	/// <summary>
	/// 获得武器信息
	/// </summary>
	/// <returns>
	/// 武器信息，没装备是null
	/// </returns>
	/// <param name='et'>
	/// 装备的类型
	/// </param>
	public static StatEquip GetEquipped (EquipType et)
	{
		// Returns the cached reference, not a copy, or null when nothing is equipped. It shares
		// its type-to-field mapping with both SetEquipped overloads, so the three switches must
		// change together.
		switch (et) {
		case EquipType.Weapon:
			return statWeapon;
		case EquipType.Armor:
			return statArmor;
		case EquipType.Boot:
			return statBoot;
		case EquipType.Necklace:
			return statHelmet;
		case EquipType.Bagua:
			return statNecklace;
		case EquipType.ANch:
			return statRing;
		default:
			return null;
		}
	}
	#endregion
	#region 提升升级效果
	/// <summary>
	/// 装备武器
	/// </summary>
	/// <param name='s'>
	/// 武器信息
	/// </param>
	public static void SetEquipped (EquipType et, StatEquip s)
	{
		// s must be non-null because its key and level are read at once; unequip through the
		// one-argument overload instead. Updates the cache and playerData but does not save, and
		// ignores an EquipType outside the six cases.
		switch (et) {
		case EquipType.Weapon:
			statWeapon = s;
			playerData.equippedWeapon = statWeapon.strKey;
			playerData.equippedWeaponLevel = statWeapon.level;
			break;
		case EquipType.Armor:
			statArmor = s;
			playerData.equippedArmor = statArmor.strKey;
			playerData.equippedArmorLevel = statArmor.level;
			break;
		case EquipType.Boot:
			statBoot = s;
			playerData.equippedBoots = statBoot.strKey;
			playerData.equippedBootsLevel = statBoot.level;
			break;
		case EquipType.Necklace:
			statHelmet = s;
			playerData.equippedHelmet = statHelmet.strKey;
			playerData.equippedHelmetLevel = statHelmet.level;
			break;
		case EquipType.Bagua:
			statNecklace = s;
			playerData.equippedNecklace = statNecklace.strKey;
			playerData.equippedNecklaceLevel = statNecklace.level;
			break;
		case EquipType.ANch:
			statRing = s;
			playerData.equippedRing = statRing.strKey;
			playerData.equippedRingLevel = statRing.level;
			break;
		}
	}
	
	
	/// <summary>
	/// 卸下武器
	/// </summary>
	public static void SetEquipped (EquipType et)
	{
		// Clears the cache to null and stores an empty key with level 1; LoadPlayerDate reads an
		// empty key as nothing equipped.
		switch (et) {
		case EquipType.Weapon:
			statWeapon = null;
			playerData.equippedWeapon = string.Empty;
			playerData.equippedWeaponLevel = 1;
			break;
		case EquipType.Armor:
			statArmor = null;
			playerData.equippedArmor = string.Empty;
			playerData.equippedArmorLevel = 1;
			break;
		case EquipType.Boot:
			statBoot = null;
			playerData.equippedBoots = string.Empty;
			playerData.equippedBootsLevel = 1;
			break;
		case EquipType.Necklace:
			statHelmet = null;
			playerData.equippedHelmet = string.Empty;
			playerData.equippedHelmetLevel = 1;
			break;
		case EquipType.Bagua:
			statNecklace = null;
			playerData.equippedNecklace = string.Empty;
			playerData.equippedNecklaceLevel = 1;
			break;
		case EquipType.ANch:
			statRing = null;
			playerData.equippedRing = string.Empty;
			playerData.equippedRingLevel = 1;
			break;
		}
	}
	
	/// <summary>
	/// 捡获道具的headup，需要设置位置
	/// </summary>
	public static void AddPropInSlot (Props p, int index)
	{
		// index must lie in 0 to 15 for the 16-slot bag, and any existing entry is overwritten.
		// Equipment stores its level and goods their quantity; a prop with neither component keeps
		// the slot's old number. Saves at once.
		playerData.bagProps [index] = p.stat.strKey;
		if (p.GetComponent<Equip> () != null) {
			playerData.PropLevelOrCount [index] = p.stat.level;
		} else if (p.GetComponent<Goods> () != null) {
			playerData.PropLevelOrCount [index] = p.GetComponent<Goods> ().gStat.quantity;
		}
		
		SavePlayerData ();
	}

	/// <summary>
	/// 捡获道具的headup，需要设置位置
	/// </summary>
	public static void AddPropInSlot (string strkey, int level, int index)
	{
		// The same slot write from raw values, for callers that hold only a key and a level or
		// count.
		playerData.bagProps [index] = strkey;
		playerData.PropLevelOrCount [index] = level;
		SavePlayerData ();
	}
	
	/// <summary>
	/// 丢弃道具
	/// </summary>
	/// <param name='p'>
	/// 道具
	/// </param>
	/// <param name='index'>
	/// 位置序号
	/// </param>
	public static void DelPropInSlot (Props p, int index)
	{
		// Writes an empty key and 0, which FindEmptyBagIndexOfBag then treats as free.
		playerData.bagProps [index] = string.Empty;
		playerData.PropLevelOrCount [index] = 0;
		SavePlayerData ();
	}
	/// <summary>
	/// 查找道具背包，返回空栏位的序号，没有空栏位返回-1
	/// </summary>
	/// <returns>
	/// 空栏位的序号
	/// </returns>
	public static int FindEmptyBagIndexOfBag ()
	{
		// Returns the first slot whose key is null or empty, or -1 when all 16 are full; check for
		// -1 before passing the index to AddPropInSlot.
		for (int i = 0; i < playerData.bagProps.Length; i++) {
			if (string.IsNullOrEmpty (playerData.bagProps [i])) {
				return i;
			}
		}
		return -1;
	}
	
	/// <summary>
	/// 花铜钱升级装备
	/// </summary>
	/// <param name='slot'>
	/// Slot.
	/// </param>
	public static void UpgradeEquipByCopper (PropsSlot slot, int copper)
	{
		// PayCash does not test the balance, so callers should check CanBuy or IsHasCopper first.
		// Payment happens before the upgrade, and PayCash and UpgradeEquip each save as well.
		PayCash (copper, 0);
		UpgradeEquip (slot);
		SavePlayerData ();
	}
	
	/// <summary>
	/// 花金币升级装备
	/// </summary>
	/// <param name='slot'>
	/// Slot.
	/// </param>
	public static void UpgradeEquipByGold (PropsSlot slot, int gold)
	{
		// Gold counterpart of UpgradeEquipByCopper, with the same order and the same unchecked
		// balance.
		PayCash (0, gold);
		UpgradeEquip (slot);
		SavePlayerData ();
	}
	
	/// <summary>
	/// 升级装备，泛用方法
	/// </summary>
	/// <param name='slot'>
	/// Slot.
	/// </param>
	private static void UpgradeEquip (PropsSlot slot)
	{
		// Having an EquipSlot component selects the equipped branch. It replaces the cached stat
		// for the prop's type with the next level's row through SetEquipped, then points the
		// prop's Equip at that cache. The bag branch raises the level at slot.index through the
		// live array and gives the prop the next level's row. Example: a level-2 item becomes the
		// level-3 row of the same key.
		EquipSlot es = slot.GetComponent<EquipSlot> ();
		if (es != null) {
			// 升级装备栏位的装备
			EquipType et = slot.props.GetComponent<Equip> ().eType;
			StatEquip upStat = GetEquipped (et);
			StatEquip after_upStat = FindEquipStat (upStat.strKey, upStat.level + 1);
			
			SetEquipped (et, after_upStat);
			slot.props.GetComponent<Equip> ().eStat = GetEquipped (et);
		} else {
			// 升级装备背包的装备
			StatEquip upStat = slot.props.GetComponent<Equip> ().eStat;
			bagPropsLevelOrCount [slot.index] = upStat.level + 1;
			
			slot.props.GetComponent<Equip> ().eStat = FindEquipStat (upStat.strKey, upStat.level + 1);
		}
		SavePlayerData ();
	}
	
	/// <summary>
	/// cash值变动
	/// </summary>
	public static void BuyProp (StatProps s)
	{
		// Charges gold when the gold price is positive, otherwise the coin price, never both. Does
		// not check the balance or place the item in the bag.
		if (s.price_gold > 0) {
			PayCash (0, s.price_gold);
		} else {
			PayCash (s.price_coin, 0);
		}
		SavePlayerData ();
	}
	
	/// <summary>
	/// The refund is half the coin price with integer division, so a price of 15 returns 7; the
	/// gold price is not refunded.
	/// </summary>
	public static void SellProp (Props p, int index)
	{
		DelPropInSlot (p, index);
		IncomeCash (p.stat.price_coin / 2, 0);
		SavePlayerData ();
	}
	
	/// <summary>
	/// 读取json格式的文件
	/// </summary>
	static bool isLoadData = false;
	/// <summary>
	/// isLoadData is set before reading, so only the first call loads and later calls return at
	/// once. Must run before any Find method, SaveNull or LoadPlayerDate, since they all read these
	/// tables.
	/// </summary>
	public static void LoadJsonData ()
	{
		if (!isLoadData) {
			isLoadData = true;

			allStatChars = ReadFileTool.AddressToClasses<StatChar> (addressChar);
			allStatTowers = ReadFileTool.AddressToClasses<StatTower> (addressTower);
			allStatGoods = ReadFileTool.AddressToClasses<StatGoods> (addressGood);
			allStatEquipment = ReadFileTool.AddressToClasses<StatEquip> (addressEquip);
			allStatEnemies = ReadFileTool.AddressToClasses<StatEnemy> (addressEnemy);
			allStatLevel = ReadFileTool.AddressToClasses<StatLevel> (addressLevel);
			allStatBoss = ReadFileTool.AddressToClasses<StatEnemy> (addressBoss);

			AchievementCtrl.LoadLocalAch ();
		}
	}

	#endregion
	
	#region 判断操作合法性

	/// <summary>
	/// 可不可以购买
	/// </summary>
	public static bool CanBuy (int copper, int gold)
	{
		// Both conditions must hold: CanBuy(50, 0) with 60 copper and 0 gold is true because 0 >=
		// 0.
		return IsHasCopper (copper) && IsHasGold (gold);
	}

	public static bool IsHasCopper (int copper)
	{
		return playerData.playerCopper >= copper;
	}

	public static bool IsHasGold (int gold)
	{
		return playerData.playerGold >= gold;
	}

	/// <summary>
	/// If either amount is negative the whole payment is skipped. Balances are not checked and may
	/// go below zero.
	/// </summary>
	public static void PayCash (int copper, int gold)
	{
		if (copper < 0 || gold < 0)
			return;
		playerData.playerGold -= gold;
		playerData.playerCopper -= copper;
		SavePlayerData ();
	}
	/// <summary>
	/// 收益
	/// </summary>
	/// <param name='copper'>
	/// Copper.
	/// </param>
	/// <param name='gold'>
	/// Gold.
	/// </param>
	public static void IncomeCash (int copper, int gold)
	{
		// Unlike AddCopper and AddGold, the amounts are not sign-checked, so a negative value
		// lowers the balance.
		playerData.playerCopper += copper;
		playerData.playerGold += gold;
		SavePlayerData ();
	}
	
	
	#endregion
	#region 可以消费的方式
	/// <summary>
	/// 可不可以升级
	/// </summary>
	public static bool CanUpgrade (int point)
	{
		// True when the points cover the cost; an equal count is enough.
		return point <= playerData.playerPoint;
	}
	/// <summary>
	/// 用升级点数升级
	/// </summary>
	public static void UpgradeEvent (int point)
	{
		// Zero or negative costs change nothing. The balance is not checked here, so use
		// CanUpgrade first.
		if (point > 0) {
			playerData.playerPoint -= point;
			SavePlayerData ();
		}
	}

	/// <summary>
	/// 获取经验，合并过，用补充升级点数
	/// </summary>
	public static void ObtainEXP (int exp)
	{
		// Experience is added straight to playerPoint, the same field AddEXP raises.
		if (exp > 0) {
			playerData.playerPoint += exp;
			SavePlayerData ();
		}
	}

	#endregion
	
	#region cash值变动

	/// <summary>
	/// 增加铜钱
	/// </summary>
	public static void AddCopper (int count)
	{
		// Zero and negative amounts are ignored, as in AddGold and AddEXP.
		if (count > 0) {
			playerData.playerCopper += count;
			SavePlayerData ();
		}
	}

	/// <summary>
	/// 增加金币
	/// </summary>
	public static void AddGold (int count)
	{
		if (count > 0) {
			playerData.playerGold += count;
			SavePlayerData ();
		}
	}

	public static void AddEXP (int count)
	{
		if (count > 0) {
			playerData.playerPoint += count;
			SavePlayerData ();
		}
	}

	#endregion
	#region 游戏时间数据存储模块
	/// <summary>
	/// Main and backup key names of the active slot; they point at slot 1 until SelectPlayer
	/// changes them.
	/// </summary>
	private static string playerDatePrefsName = playerKey01;
	private static string playerDatePrefsBak = playerKeyBak01;
	
	#region 存储数据
	/// <summary>
	/// 存储
	/// </summary>
	private const string keyCharLevel = "charLevel";
	
	private const string keyPlayerCopper = "playerCopper";
	private const string keyPlayerGold = "playerGold";
	private const string keyPlayerPoint = "playerPoint";
	
	private const string keyEquippedWeapon = "equippedWeapon";
	private const string keyEquippedWeaponLevel = "equippedWeaponLevel";
	
	private const string keyEquippedArmor = "equippedArmor";
	private const string keyEquippedArmorLevel = "equippedArmorLevel";
	
	private const string keyEquippedHelmet = "equippedHelmet";
	private const string keyEquippedHelmetLevel = "equippedHelmetLevel";
	
	private const string keyEquippedBoots = "equippedBoots";
	private const string keyEquippedBootsLevel = "equippedBootsLevel";
	
	private const string keyEquippedNecklace = "equippedNecklace";
	private const string keyEquippedNecklaceLevel = "equippedNecklaceLevel";
	
	private const string keyEquippedRing = "equippedRing";
	private const string keyEquippedRingLevel = "equippedRingLevel";
	
	private const string keyHasPropsListName = "bagProps";
	private const string keyHasPropsListLevelOrCount = "PropLevelOrCount";
	
	private const string keyExistingTower = "existingTower";
	
	private const string keyTowerLevel = "towerLevel";
	
	/// <summary>
	/// Battle data uses this one key for every slot, with no PlayerName prefix.
	/// </summary>
	private const string keyBattleData = "bd";
	
	/// <summary>
	/// Passed to KMTools.Encrypt and Decrypt for both player and battle data.
	/// </summary>
	private const string password = "SAVE_DATA_KEY_PLACEHOLDER";
	#endregion
	#region 密钥
	/// <summary>
	/// PlayerPrefs key names for each slot's main and backup save; PlayerName also compares against
	/// the main names.
	/// </summary>
	private const string playerKey01 = "kljdhcqevbimeehtr";
	private const string playerKeyBak01 = "pwhjtlwvd";
	
	private const string playerKey02 = "woepuxyigdpvuyh";
	private const string playerKeyBak02 = "ttssdewanba";
	
	private const string playerKey03 = "buyaogaia";
	private const string playerKeyBak03 = "gaiyouximeiyishide";
	#endregion
	/// <summary>
	/// Reads the flag SavePlotRead writes under the slot prefix plus "isRead". An unset flag
	/// defaults to 0 and reads as false; any nonzero value is true.
	/// </summary>
	public static bool isReadPlot {
		get {
			int k = GetInt (PlayerName () + "isRead", 0);
			if (k == 0) {
				return false;
			}
			return true;
		}
	}
	/// <summary>
	/// 选择玩家的档案
	/// </summary>
	public static void SelectPlayer (int slot)
	{
		// A slot outside 1 to 3 keeps the current keys, yet achievements are still pointed at
		// them. This only switches keys; LoadPlayerDate must follow to read the slot.
		if (slot == 1) {
			playerDatePrefsName = playerKey01;
			playerDatePrefsBak = playerKeyBak01;
		} else if (slot == 2) {
			playerDatePrefsName = playerKey02;
			playerDatePrefsBak = playerKeyBak02;
		} else if (slot == 3) {
			playerDatePrefsName = playerKey03;
			playerDatePrefsBak = playerKeyBak03;
		}
		AchievementCtrl.SelectPlayer (playerDatePrefsName);
	}
	

	/// <summary>
	/// Short prefix chosen from the active main key; it keeps scores and the plot flag apart per
	/// slot.
	/// </summary>
	public static string PlayerName ()
	{
		string str = string.Empty;
		if (playerDatePrefsName == playerKey01) {
			str = "wp";
		} else if (playerDatePrefsName == playerKey02) {
			str = "zr";
		} else if (playerDatePrefsName == playerKey03) {
			str = "qb";
		} 
			
		return str;
	}
	
	/// <summary>
	/// Serializes the whole playerData, encrypts it and writes it to both the main and the backup
	/// key, then saves achievements. Every mutator that calls this rewrites the full record.
	/// </summary>
	public static void SavePlayerData ()
	{
		string strPlayerData = JsonWriter.Serialize (playerData);
		PlayerPrefs.SetString (playerDatePrefsName, KMTools.Encrypt (strPlayerData, password));
		PlayerPrefs.SetString (playerDatePrefsBak, KMTools.Encrypt (strPlayerData, password));
		AchievementCtrl.SaveAchievement ();
	}

	public static void LoadPlayerDate ()
	{
		//读取普通
		string encryptedPlayerData = GetStr (playerDatePrefsName, string.Empty);
		// Reading runs in stages: the main key, then the backup if parsing gives null, then the
		// backup again if the stored device id differs. SaveNull is the last resort in each stage.
		string strPlayerData = KMTools.Decrypt (encryptedPlayerData, password);
		// A decrypted result of null or the text "null" counts as no save, so a default save is
		// written and decrypted back.
		if (strPlayerData == null || strPlayerData == "null") {
			Debug.Log ("首次进入游戏");
			encryptedPlayerData = SaveNull ();
			strPlayerData = KMTools.Decrypt (encryptedPlayerData, password);
		}
		playerData = ReadFileTool.JsonToClass<PlayerData> (strPlayerData);
		
		// 读取备份
		if (playerData == null) {
			encryptedPlayerData = GetStr (playerDatePrefsBak, string.Empty);
			strPlayerData = KMTools.Decrypt (encryptedPlayerData, password);
			playerData = ReadFileTool.JsonToClass<PlayerData> (strPlayerData);
			
			// 备份存储出错
			if (playerData == null) {
				encryptedPlayerData = SaveNull ();
				strPlayerData = KMTools.Decrypt (encryptedPlayerData, password);
				playerData = ReadFileTool.JsonToClass<PlayerData> (strPlayerData);
			} 
			PlayerPrefs.SetString (playerDatePrefsName, encryptedPlayerData);
		}
		
		// 是否设备变了
		if (SystemInfo.deviceUniqueIdentifier != playerData.device) {
			Debug.Log ("设备名不同");
			Debug.Log (SystemInfo.deviceUniqueIdentifier);
			Debug.Log (playerData.device);
			encryptedPlayerData = GetStr (playerDatePrefsBak, string.Empty);
			strPlayerData = KMTools.Decrypt (encryptedPlayerData, password);
			playerData = ReadFileTool.JsonToClass<PlayerData> (strPlayerData);
			
			if (playerData == null) {
				encryptedPlayerData = SaveNull ();
				strPlayerData = KMTools.Decrypt (encryptedPlayerData, password);
				playerData = ReadFileTool.JsonToClass<PlayerData> (strPlayerData);
			} else {
			
			}
		}
		
		//最后在读一遍，免得上面的操作有什么差池
		encryptedPlayerData = GetStr (playerDatePrefsName, string.Empty);
		// Whatever the stages above chose, playerData ends as the main key's content; SaveNull and
		// the backup read are the steps above that write that key.
		strPlayerData = KMTools.Decrypt (encryptedPlayerData, password);
		playerData = ReadFileTool.JsonToClass<PlayerData> (strPlayerData);
		
		// Rebuilds the six equipment caches from the saved keys and levels; an empty key leaves
		// the cache null. FindEquipStat needs LoadJsonData to have run.
		if (!string.IsNullOrEmpty (playerData.equippedWeapon)) {
			statWeapon = FindEquipStat (playerData.equippedWeapon, playerData.equippedWeaponLevel);
		} else {
			statWeapon = null;
		}
		if (!string.IsNullOrEmpty (playerData.equippedArmor)) {
			statArmor = FindEquipStat (playerData.equippedArmor, playerData.equippedArmorLevel);
		} else {
			statArmor = null;
		}
		if (!string.IsNullOrEmpty (playerData.equippedHelmet)) {
			statHelmet = FindEquipStat (playerData.equippedHelmet, playerData.equippedHelmetLevel);
		} else {
			statHelmet = null;
		}
		if (!string.IsNullOrEmpty (playerData.equippedBoots)) {
			statBoot = FindEquipStat (playerData.equippedBoots, playerData.equippedBootsLevel);
		} else {
			statBoot = null;
		}
		if (!string.IsNullOrEmpty (playerData.equippedNecklace)) {
			statNecklace = FindEquipStat (playerData.equippedNecklace, playerData.equippedNecklaceLevel);
		} else {
			statNecklace = null;
		}
		if (!string.IsNullOrEmpty (playerData.equippedRing)) {
			statRing = FindEquipStat (playerData.equippedRing, playerData.equippedRingLevel);
		} else {
			statRing = null;
		}
		
	}
	
	/// <summary>
	/// Stores 1 or 0 under the slot prefix plus "isRead", which isReadPlot reads back.
	/// </summary>
	public static void SavePlotRead (bool isRead)
	{
		if (isRead) {
			PlayerPrefs.SetInt (PlayerName () + "isRead", 1);
		} else {
			PlayerPrefs.SetInt (PlayerName () + "isRead", 0);
		}
	}
	
	#region 存储关数
	/// <summary>
	/// 本关的分数数据存储
	/// </summary>
	public static void SaveLevelScore (int score)
	{
		// The key is slot prefix, level name and difficulty name, e.g. "wp" + "InitLevel_1_1" +
		// "Normal". The new score overwrites the old one without comparison.
		PlayerPrefs.SetInt (PlayerName () + currentLevelName + difficulty.ToString (), score);
	}

	/// <summary>
	/// Writes 0 for Easy, Normal and Hard of the given level in the active slot.
	/// </summary>
	public static void SetLevel (string levelName)
	{
		PlayerPrefs.SetInt (PlayerName () + levelName + Difficulty.Easy.ToString (), 0);
		PlayerPrefs.SetInt (PlayerName () + levelName + Difficulty.Normal.ToString (), 0);
		PlayerPrefs.SetInt (PlayerName () + levelName + Difficulty.Hard.ToString (), 0);
	}
	
	/// <summary>
	/// 本关的分数数据读取
	/// </summary>
	public static int LoadLevelScore ()
	{
		// Returns 0 when no score was saved for this level and difficulty.
		return PlayerPrefs.GetInt (PlayerName () + currentLevelName + difficulty.ToString (), 0);
	}
	#endregion
	
	/// <summary>
	/// playerData is replaced first because UnlockTower and SetEquipped write into it. The default
	/// grants tower T0001 at level 1, equips equip_weapon_01 at level 1, gives 100 copper and 50
	/// gold, and stamps this device id. Only the main key is written, and the encrypted text is
	/// returned for the caller to decrypt.
	/// </summary>
	public static string SaveNull ()
	{
		playerData = new PlayerData ();
		playerData.device = SystemInfo.deviceUniqueIdentifier;
		UnlockTower ("T0001");
		SetEquipped (EquipType.Weapon, FindEquipStat ("equip_weapon_01", 1));
		playerData.playerCopper = 100;
		playerData.playerGold = 50;
		string strPlayerData = JsonWriter.Serialize (playerData);
		string encryptedPlayerData = KMTools.Encrypt (strPlayerData, password);
		PlayerPrefs.SetString (playerDatePrefsName, encryptedPlayerData);
		return encryptedPlayerData;
	}
	
	/// <summary>
	/// The default is 1 unless one is given; isReadPlot passes 0.
	/// </summary>
	public static int GetInt (string key, int defaultValue = 1)
	{
		return PlayerPrefs.GetInt (key, defaultValue);
	}
	
	public static string GetStr (string key, string defaultValue = "")
	{
		return PlayerPrefs.GetString (key, defaultValue);
	}
	
	/// <summary>
	/// Writes only the main key, skipping the backup and achievements, then blanks playerData.
	/// Accessors read the blank record until LoadPlayerDate runs again.
	/// </summary>
	public static void PauseAppEvent ()
	{
		string strPlayerData = JsonWriter.Serialize (playerData);
		PlayerPrefs.SetString (playerDatePrefsName, KMTools.Encrypt (strPlayerData, password));
		playerData = new PlayerData ();
	}

	#region 排行榜
	// 排行榜数据存储
	public static int GetLevelScore (string levelName, string difficulty)
	{
		// difficulty must be spelled as a Difficulty name to match the key SaveLevelScore builds.
		return PlayerPrefs.GetInt (PlayerName () + levelName + difficulty, 0);
	}
	#endregion

	#region 游戏场景数据(可变属性)
	/// <summary>
	/// Encrypted with the same key as player data and stored under keyBattleData.
	/// </summary>
	public static void SaveBattleData ()
	{
		string strGameData = JsonWriter.Serialize (gameData);
		PlayerPrefs.SetString (keyBattleData, KMTools.Encrypt (strGameData, password));
	}
	
	public static void LoadBattleData ()
	{
		// Starts from an empty GameSceneData and replaces it only when a value is stored; the
		// default "null" marks absence.
		gameData = new GameSceneData ();
		string encryptedGameData = GetStr (keyBattleData, "null");
		if (encryptedGameData != "null") {
			string strGameData = KMTools.Decrypt (encryptedGameData, password);
			gameData = ReadFileTool.JsonToClass<GameSceneData> (strGameData);
		}
		
	}
	
	#endregion

	#region 新GameData
	#endregion

	#endregion
	/// <summary>
	/// 玩家这边的存档，json格式
	/// </summary>
	static PlayerData playerData;
	
	#region log日志
	
	public enum CZGameEvent {
		LevelWinAt,
		LevelLoseAt,
		RebornAt
	}
	
	public static void LogGameEvent(CZGameEvent logEvent)
	{
	}
	
	#endregion
}
