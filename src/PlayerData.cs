/// <summary>
/// Save record for one slot, serialized to JSON by GM. The bag uses two parallel 16-entry arrays: a
/// key, then a level for equipment or a count for goods. Towers use two parallel 10-entry arrays,
/// and a null or empty key marks a free entry.
/// </summary>
public class PlayerData {
	public string device = "__";
	
	public int charLevel = 1;
	
	public int playerCopper = 0;
	public int playerGold = 0;
	public int playerPoint = 0;
	
	public string equippedWeapon;	// 装备的武器
	public int equippedWeaponLevel = 0;// 装备的武器等级
	
	public string equippedArmor;
	public int equippedArmorLevel = 0;
	
	public string equippedHelmet;
	public int equippedHelmetLevel = 0;
	
	public string equippedBoots;
	public int equippedBootsLevel = 0;
	
	public string equippedNecklace;
	public int equippedNecklaceLevel = 0;
	
	public string equippedRing;
	public int equippedRingLevel = 0;
	
	public string[] bagProps = new string[16];	// 背包中的物品
	public int[] PropLevelOrCount = new int[16];// 物品的等级，只针对装备
	
	public string[] existingTower = new string[10];
	
	public int[] towerLevel = new int[10];
}
