/*
 * Drives the bag and shop screens. Init fills the shop from the last unlocked level's keys, then
 * rebuilds bag slots from GM's saved key and level-or-count arrays. Taps set currentSlot through
 * BtnPropEvent, which opens the info panel matching the slot kind; for equipment it lists each
 * stat with its difference from the item GM has equipped of the same type. A single selection
 * sprite moves between slots, and the result panels can switch off their siblings under infoPanel.
 */
using UnityEngine;
using System.Collections.Generic;

public class PropsCtrl : MonoBehaviour {
	/// <summary>
	/// Chooses which bag info panel BtnPropEvent uses for equipment.
	/// </summary>
	public enum StoreOrEquip {store,equip,}
	public UIAtlas propsAtlasPrefab;

	public List<ShopSlot> allShopSlot = new List<ShopSlot>();
	public List<PropsSlot> allCharSlot = new List<PropsSlot>();
	public StoreOrEquip storeOrEquip;
	
	public GameObject infoPanel;
	public PropsInfo infoOnEquip;
	public PropsInfo infoOnStore;
	public PropsInfo infoOnBagAtEquipPanel;
	public PropsInfo infoOnBagAtStorePanel;
	
	public GameObject buyCopperPre;
	public GameObject buyGoldPre;
	public GameObject sellCopperPre;
	public UISprite selectSprPre;
	private UISprite mSelect;
	
	
	/// <summary>
	/// Last tapped or pressed slot; written by BtnPropEvent and PropsInput, even when the slot is
	/// empty.
	/// </summary>
	[System.NonSerialized]
	public PropsSlot currentSlot;
	//EquipmentInfo Info
	public LabelInGroup infoHPPre;
	public LabelInGroup infoMPPre;
	public LabelInGroup infoATKPre;
	public LabelInGroup infoDEFPre;
	public LabelInGroup infoMoveSpeedPre;
	public LabelInGroup infoForcePre;
	public LabelInGroup infoMPRPre;
	public LabelInGroup infoHitRPre;
	
	public GameObject   pnlBuySucceed;
	public GameObject   pnlIapTip;
	public GameObject   pnlBagFull;
	

	public static PropsCtrl self;
	void Awake() {
		self = this;
	}
	public void Init () {
		InitPropsToShop();
		LoadPropsInSlot();
	}
	
	/// <summary>
	/// Save position i fills the slot whose index field equals i, not the i-th list entry. Keys
	/// containing "equip" load as equipment at level levelOrCount[i]; other non-empty keys load as
	/// goods, and their count is not used here.
	/// </summary>
	protected void LoadPropsInSlot() {
		//init all
		foreach(PropsSlot p in allCharSlot) {
			if(p.props != null)
				Destroy(p.props.gameObject);
		}
		//load from savedata
		string[] strKey = GM.bagPropsStrkey;
		int[] levelOrCount = GM.bagPropsLevelOrCount;
		for(int i = 0;i<strKey.Length;i++) {
			if(!string.IsNullOrEmpty(strKey[i])) {
				if(strKey[i].Contains("equip")) {
					ShowEquipToPropsSlot(GM.FindEquipStat(strKey[i],levelOrCount[i]),i);
				} else {
					ShowGoodsToPropsSlot(GM.FindGoodsStat(strKey[i]),i);
				}
			}
		}
	}
	
	private void ShowEquipToPropsSlot(StatEquip s,int index) {
		PropsSlot targetSlot = GetCharSlotByIndex(index);
		Equip item = KMTools.AddChild<Equip>(targetSlot.gameObject,true);
		item.eStat = s;
		item.Init();
		targetSlot.props = item;
		
	}
	
	private void ShowGoodsToPropsSlot(StatGoods s,int index) {
		PropsSlot targetSlot = GetCharSlotByIndex(index);
		Goods item = KMTools.AddChild<Goods>(targetSlot.gameObject,true);
		item.gStat = s;
		item.Init();
		targetSlot.props = item;
	}
	
	/// <summary>
	/// Goes through slot.Replace, so the slot's own bookkeeping runs; the shop helpers below set
	/// props directly and save nothing.
	/// </summary>
	public Goods CreateGoods(PropsSlot slot,string strKey) {
		Goods item = KMTools.AddChild<Goods>(slot.gameObject,true);   
		item.gStat = GM.FindGoodsStat(strKey);
		item.Init();
		slot.Replace(item);
		return item;
	}
	
	private Goods CreateGoodsIntoShop(ShopSlot slot,string strKey) {
		Goods item = KMTools.AddChild<Goods>(slot.gameObject,true);   
		item.gStat = GM.FindGoodsStat(strKey);
		item.Init();
		slot.props = item;
		return item;
	}
	
	private Equip CreateEquipIntoShop(ShopSlot slot,string strKey,int level) {
		Equip item = KMTools.AddChild<Equip>(slot.gameObject,true);   
		item.eStat = GM.FindEquipStat(strKey,level);
		item.Init();
		slot.props = item;
		return item;
	}

	/// <summary>
	/// Walks the first min(sprite count, shop slot count) positions. A non-empty name at position i
	/// only gates the slot; the item placed is a random atlas sprite name at level 1. Slots that
	/// already hold an item are kept.
	/// </summary>
	protected void RandomWeapon(){
	
		BetterList<string> allSpr = propsAtlasPrefab.GetListOfSprites();
		string[] keys = allSpr.ToArray();
		int count = keys.Length>allShopSlot.Count?allShopSlot.Count:keys.Length;
		for(int i = 0; i < count; ++i) {
			if(keys[i] != null && keys[i].Length > 0 && allShopSlot[i].props == null)
				CreateEquipIntoShop(allShopSlot[i],keys[Random.Range(0,keys.Length)],1);
		}
	}
	
	/// <summary>
	/// Clears every shop slot, then places one level-1 item per category at fixed positions 0 to 5,
	/// so allShopSlot needs six entries whenever those keys are set. A key of five characters or
	/// fewer, empty included, leaves its slot empty.
	/// </summary>
	protected void InitPropsToShop(){
		foreach(ShopSlot s in allShopSlot) {
			s.DesToryProp();
		}
		StatLevel levelData = GM.FindLastUnlockStatLevel();
		DelPropsOfShop();
		if(levelData.weapon.Length > 5)
			CreateEquipIntoShop(allShopSlot[0],levelData.weapon,1);
		if(levelData.armor.Length > 5)
			CreateEquipIntoShop(allShopSlot[1],levelData.armor,1);
		if(levelData.bagua.Length > 5)
			CreateEquipIntoShop(allShopSlot[2],levelData.bagua,1);
		if(levelData.boot.Length > 5)
			CreateEquipIntoShop(allShopSlot[3],levelData.boot,1);
		if(levelData.aNch.Length > 5)
			CreateEquipIntoShop(allShopSlot[4],levelData.aNch,1);
		if(levelData.necklace.Length > 5)
			CreateEquipIntoShop(allShopSlot[5],levelData.necklace,1);
	}

	/// <summary>
	/// First free slot in list order, or null when the bag is full.
	/// </summary>
	public PropsSlot GetEmptyCharSlot() {
		for(int i = 0;i<allCharSlot.Count;i++) {
			if(allCharSlot[i].props == null) {
				return allCharSlot[i];
			}
		}
		return null;
	}
	
	public PropsSlot GetCharSlotByIndex(int index){
		for(int i = 0;i<allCharSlot.Count;i++) {
			if(allCharSlot[i].index == index) {
				return allCharSlot[i];
			}
		}
		return null;
	}
	
	/// <summary>
	/// One highlight is shared by all slots. The first call creates it at scale 105 and depth 24,
	/// above the item sprite's 20. Later calls reactivate it if hidden and move it under the new
	/// slot at its center.
	/// </summary>
	public void SetSelectSpr(PropsSlot slot) {
		if(mSelect == null) {
			mSelect = KMTools.AddChild<UISprite>(slot.gameObject,selectSprPre,true,true);
			mSelect.transform.localScale = new Vector3(105,105,1);
			mSelect.depth = 24;
			mSelect.UpdateUVs(true);
			mSelect.MakePixelPerfect();
		} else {
			if (!mSelect.gameObject.activeSelf) {
				KMTools.SetActive(mSelect.gameObject,true);
			}
			mSelect.enabled = false;
			mSelect.transform.parent = slot.transform;
			mSelect.transform.localPosition = new Vector3(0,0,0);
			mSelect.enabled = true;
		}
	}
	
	//Props Show List GUI
	
	private void ShowInfoPanel(GameObject go) {
		// Hides every direct child of infoPanel except go; go itself keeps whatever active state
		// it had.
		KMTools.SetActive(infoPanel,true);
		foreach(Transform t in infoPanel.transform) {
			if(go != t.gameObject) {
				KMTools.SetActive(t.gameObject,false);
			}
		}
	}
		
	/// <summary>
	/// The store and bag-of-store variants pass isShowCash so a price row is shown; the equip
	/// variants omit it.
	/// </summary>
	private void DisplayEquipInfoAtStore(Equip e) {
		ShowInfoPanel(infoOnStore.gameObject);
		DisplayEquipInfo(e,infoOnStore,true);
	}
	
	private void DisplayEquipInfoAtEquip(Equip e) {
		ShowInfoPanel(infoOnEquip.gameObject);
		DisplayEquipInfo(e,infoOnEquip);
	}
	
	private void DisplayEquipInfoAtBagOfStore(Equip e) {
		ShowInfoPanel(infoOnBagAtStorePanel.gameObject);
		DisplayEquipInfo(e,infoOnBagAtStorePanel,true);
	}
	private void DisplayEquipInfoAtBagOfEquip(Equip e) {
		ShowInfoPanel(infoOnBagAtEquipPanel.gameObject);
		DisplayEquipInfo(e,infoOnBagAtEquipPanel);
	}
	/// <summary>
	/// Price prefab: buy panels show the gold prefab when price_gold is positive, otherwise copper;
	/// sell panels always use the copper prefab.
	/// </summary>
	private void DisplayEquipInfo(Equip e,PropsInfo info,bool isShowCash = false) {
		StatEquip stat = e.eStat;
		if(!isShowCash)
			info.Refresh(stat);
		else {
			if(info.infoType == PropsInfo.InfoType.buy) {
				if(stat.price_gold > 0) {
					info.Refresh(stat,buyGoldPre);
				} else {
					info.Refresh(stat,buyCopperPre);
				}
			} else {
				info.Refresh(stat,sellCopperPre);
			}
		}
		StatEquip equipStat = GM.GetEquipped(e.eType);
		bool isDiference = false;
		
		string statStr = string.Empty;
		if(equipStat != null) {
			// The same key and level as the equipped item count as the same item, so values are
			// listed without a difference.
			isDiference = !(stat.strKey == equipStat.strKey && stat.level == equipStat.level);
		}
		else {
			// With nothing equipped of this type, the stats are compared against a new StatEquip
			// with HP set to 0, and are always marked as different.
			isDiference = true;
			equipStat = new StatEquip();
			equipStat.HP = 0;
		}
		// A row appears when either side is positive. Example: ATK 12 against an equipped 8 gives
		// "12" followed by (+4) in the gain color; 8 against 12 gives (-4) in the loss color;
		// equal values add nothing. The bracket codes are NGUI color tags, closed by [-].
		if(stat.ATK > 0 || equipStat.ATK > 0) {
			statStr = stat.ATK.ToString();
			if(isDiference) {
				if(stat.ATK > equipStat.ATK)
					statStr += "[7FFF00](+" + (stat.ATK - equipStat.ATK) + ")[-]";
				else if(stat.ATK < equipStat.ATK) {
					statStr += "[Df0029](-" + (equipStat.ATK - stat.ATK) + ")[-]";
				}
			}
			info.AddStatToTable(infoATKPre, statStr);
		}
		
		if(stat.DEF > 0 || equipStat.DEF > 0) {
			statStr = stat.DEF.ToString();
			if(isDiference) {
				if(stat.DEF > equipStat.DEF)
					statStr += "[7FFF00](+" + (stat.DEF - equipStat.DEF) + ")[-]";
				else if(stat.DEF < equipStat.DEF) {
					statStr += "[Df0029](-" + (equipStat.DEF - stat.DEF) + ")[-]";
				}
			}
			info.AddStatToTable(infoDEFPre,statStr);
		}
		
		if(stat.HP > 0 || equipStat.HP > 0) {
			statStr = stat.HP.ToString();
			if(isDiference) {
				if(stat.HP > equipStat.HP)
					statStr += "[7FFF00](+" + (stat.HP - equipStat.HP) + ")[-]";
				else if(stat.HP < equipStat.HP) {
					statStr += "[Df0029](-" + (equipStat.HP - stat.HP) + ")[-]";
				}
			}
			info.AddStatToTable(infoHPPre,statStr);
		}
		
		if(stat.MP > 0 || equipStat.MP > 0) {
			statStr = stat.MP.ToString();
			if(isDiference) {
				if(stat.MP > equipStat.MP)
					statStr += "[7FFF00](+" + (stat.MP - equipStat.MP) + ")[-]";
				else if(stat.MP < equipStat.MP) {
					statStr += "[Df0029](-" + (equipStat.MP - stat.MP) + ")[-]";
				}
			}
			info.AddStatToTable(infoMPPre,statStr);
		}
		
		// Float stats use default float formatting, so both the value and the difference may show
		// fractions.
		if(stat.moveSpeed > 0f || equipStat.moveSpeed > 0f) {
			statStr = stat.moveSpeed.ToString();
			if(isDiference) {
				if(stat.moveSpeed > equipStat.moveSpeed)
					statStr += "[7FFF00](+" + (stat.moveSpeed - equipStat.moveSpeed) + ")[-]";
				else if(stat.moveSpeed < equipStat.moveSpeed) {
					statStr += "[Df0029](-" + (equipStat.moveSpeed - stat.moveSpeed) + ")[-]";
				}
			}
			info.AddStatToTable(infoMoveSpeedPre,statStr);
		}
		
		if(stat.force > 0f || equipStat.force > 0f) {
			statStr = stat.force.ToString();
			if(isDiference) {
				if(stat.force > equipStat.force)
					statStr += "[7FFF00](+" + (stat.force - equipStat.force) + ")[-]";
				else if(stat.force < equipStat.force) {
					statStr += "[Df0029](-" + (equipStat.force - stat.force) + ")[-]";
				}
			}
			info.AddStatToTable(infoForcePre,statStr);
		}

		if(stat.hitRecover > 0f || equipStat.hitRecover > 0f) {
			statStr = stat.hitRecover.ToString();
			if(isDiference) {
				if(stat.hitRecover > equipStat.hitRecover)
					statStr += "[7FFF00](+" + (stat.hitRecover - equipStat.hitRecover) + ")[-]";
				else if(stat.hitRecover < equipStat.hitRecover) {
					statStr += "[Df0029](-" + (equipStat.hitRecover - stat.hitRecover) + ")[-]";
				}
			}
			info.AddStatToTable(infoHitRPre,statStr);
		}
		
		if(stat.MPRecover > 0f || equipStat.MPRecover > 0f) {
			statStr = stat.MPRecover.ToString();
			if(isDiference) {
				if(stat.MPRecover > equipStat.MPRecover)
					statStr += "[7FFF00](+" + (stat.MPRecover - equipStat.MPRecover) + ")[-]";
				else if(stat.MPRecover < equipStat.MPRecover) {
					statStr += "[Df0029](-" + (equipStat.MPRecover - stat.MPRecover) + ")[-]";
				}
			}
			info.AddStatToTable(infoMPRPre,statStr);
		}
	}
	
	private void DisplayGoodsInfo(Goods g) {
	}
	
	protected void DelPropsOfShop() {
		foreach(ShopSlot s in allShopSlot) {
			if(s.props != null)
				Destroy(s.props);
		}
	}
	
	/// <summary>
	/// Tests run in this order: shop slot, then character equipment slot, then bag slot. An empty
	/// slot only updates currentSlot, and consumables open no panel.
	/// </summary>
	public void BtnPropEvent(PropsSlot slot) {
		currentSlot = slot;
		Props p = slot.props;
		if(p == null) {
			//no props
			return;
		}
		if(slot.GetComponent<ShopSlot>() != null) {
			//shop
			//props is equip
			Equip e = p.GetComponent<Equip>();
			if(e != null) {
				DisplayEquipInfoAtStore(e);
			} else {
				//isConsumable
				
			}
			return ;
		}
		
		if(slot.GetComponent<EquipSlot>() != null) {
			//charSlot
			Equip e = p.GetComponent<Equip>();
			DisplayEquipInfoAtEquip(e);
			return ;
		} 
		//bagslot
		Equip e1 = p.GetComponent<Equip>();
		if(e1 != null) {
			//isEquip
			if(storeOrEquip == StoreOrEquip.equip) {
				DisplayEquipInfoAtBagOfEquip( e1);
			} else {
				DisplayEquipInfoAtBagOfStore( e1);
			}			
		} else {
			//isConsumable
		}		
	}
	
	/// <summary>
	/// isCloseOther hides the other infoPanel children; false activates this panel alongside
	/// whatever is open.
	/// </summary>
	public void ToBuySucceedPnl(bool isCloseOther = true) {
		if(isCloseOther)
			ShowInfoPanel(pnlBuySucceed);
		else
			KMTools.SetActive(pnlBuySucceed,true);
	}
	
	public void ToIapTipPnl(bool isCloseOther = true) {
		if(isCloseOther)
			ShowInfoPanel(pnlIapTip);
		else
			KMTools.SetActive(pnlIapTip,true);
		// The analytics event is sent in both branches.
		KMTapjoy.instance.NewTapjoyEvent("out_of_goods");
	}
	
	public void ToBagFullPnl(bool isCloseOther = true) {
		if(isCloseOther)
			ShowInfoPanel(pnlBagFull);
		else
			KMTools.SetActive(pnlBagFull,true);
	}
}
