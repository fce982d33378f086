/*
 * Runs the equipment upgrade screen for the prop in PropsCtrl's current slot. BtnToUpgradePnl
 * opens the panel and fills a before-and-after stat table. EnableSliderByCopper or
 * EnableSliderByGold records the cost and starts a progress bar. Update then advances the bar
 * until it fills, at which point the upgrade is resolved and the result panels, sounds and
 * achievement counters are updated. Copper upgrades succeed by chance, using the level's success
 * rate, while gold upgrades always succeed; at level 10 every entry point shows pnlFull instead.
 */
using UnityEngine;

public class EquipUpgradeCtrl : MonoBehaviour {

	public UISlider sliUpgrading;
	// panel
	public GameObject pnlUpgrade;
	public GameObject pnlUpgrading;
	public GameObject pnlSucceed;
	public GameObject pnlFail;
	public GameObject pnlFull;
	
	// 装备升级相关信息部分
	public EquipUpgradeInfo	preHP;
	public EquipUpgradeInfo	preMP;
	public EquipUpgradeInfo	preATK;
	public EquipUpgradeInfo	preDEF;
	public EquipUpgradeInfo	preMoveSpeed;
	public EquipUpgradeInfo	preHitRecover;
	public EquipUpgradeInfo	preForce;
	public EquipUpgradeInfo	preMPRecover;
	
	// 剑的图标
	public UISprite sprEquip;
	public UILabel labNameEquip;
	public UILabel labLevelEquip;
	public UILabel labCopperUpgrade;
	public UILabel labGoldUpgrade;
	public UILabel labSucceesRate;
	public UITable tblStat;

	public AudioClip soundEffectSuccess;
	public AudioClip soundEffectFail;

	public PropsCtrl propsCtrl;
	
	/// <summary>
	/// isUpgrading gates the per-frame slider. isCopper and cashCount remember which currency and
	/// amount the started upgrade uses, and paramTime is the Lerp factor.
	/// </summary>
	protected bool isUpgrading = false;
	protected bool isCopper = false;
	protected int cashCount = 0;
	protected float paramTime = 0;

	public static EquipUpgradeCtrl self;
	
	/// <summary>
	/// Success chance in percent for the current prop's level. For example, level 4 gives 80 and
	/// level 10 gives 0; any level outside 1 to 10 falls back to 100.
	/// </summary>
	protected int succeeRate
	{
		get
		{
			int rate = 100;
			switch(PropsCtrl.self.currentSlot.props.stat.level)
			{
			case 1:
				rate = 100;
				break;
			case 2:
				rate = 95;
				break;
			case 3:
				rate = 90;
				break;
			case 4:
				rate = 80;
				break;
			case 5:
				rate = 70;
				break;
			case 6:
				rate = 60;
				break;
			case 7:
				rate = 50;
				break;
			case 8:
				rate = 40;
				break;
			case 9:
				rate = 30;
				break;
			case 10:
				rate = 0;
				break;
			}

			return rate;
		}
	}

	void Awake()
	{
		self = this;
	}

	// Use this for initialization
	void Start () {
		// Falls back to the PropsCtrl singleton when nothing was assigned in the inspector.
		if(propsCtrl == null)
		{
			propsCtrl = PropsCtrl.self;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(isUpgrading)
		{
			UpgradeSlider();
		}
	}
	
	protected void UpgradeSlider()
	{
		// paramTime grows by half the frame time, so it reaches 1 after about two seconds. Lerp
		// with a factor of 1 returns exactly 1, which is what lets the equality check below
		// succeed.
		paramTime += Time.deltaTime * 0.5f;
		sliUpgrading.sliderValue = Mathf.Lerp(sliUpgrading.sliderValue, 1, paramTime);
		if(sliUpgrading.sliderValue == 1)
		{
			if(propsCtrl.currentSlot.props.stat.level!=10)
			{

			if(isCopper)
			{
				// A failed roll still pays cashCount through GM.PayCash and is counted as a
				// failure for achievements.
				if(CalcResult())
				{
					GM.UpgradeEquipByCopper(propsCtrl.currentSlot, cashCount);
					KMTools.SetActive(pnlSucceed, true);
					AchievementCtrl.curAch.upgradeEquipCount++;
					AchievementCtrl.RefreshAch(20);
					AchievementCtrl.RefreshAch(18);
					NGUITools.PlaySound(soundEffectSuccess);
				}
				else
				{
					NGUITools.PlaySound(soundEffectFail);
					GM.PayCash(cashCount, 0);
					KMTools.SetActive(pnlFail, true);

					AchievementCtrl.curAch.upgradeEquipFails++;
					AchievementCtrl.RefreshAch(19);
				}
			}
			else
			{
				// Gold upgrades skip CalcResult, so they always succeed.
				GM.UpgradeEquipByGold(propsCtrl.currentSlot, cashCount);
				KMTools.SetActive(pnlSucceed, true);
				AchievementCtrl.curAch.upgradeEquipCount++;
				AchievementCtrl.RefreshAch(20);
				AchievementCtrl.RefreshAch(18);
				NGUITools.PlaySound(soundEffectSuccess);
			}
			KMTools.SetActive(pnlUpgrading, false);
			
			// Clearing the flag stops Update from resolving the same upgrade again on later
			// frames.
			isUpgrading = false;
			}
			else 
			{
				KMTools.SetActive(pnlFull, true);
			}
		}
	}

	/// <summary>
	/// Starts a copper-paid upgrade: it resets the bar and timer, stores the cost, and swaps the
	/// upgrade panel for the progress panel. Equipment already at level 10 only shows pnlFull.
	/// </summary>
	public void EnableSliderByCopper(int count)
	{
		var equipStat = propsCtrl.currentSlot.props.GetComponent<Equip>().eStat;
		if(equipStat.level!=10)
		{
			this.paramTime = 0;
			sliUpgrading.sliderValue = 0;
			isCopper = true;
			isUpgrading = true;
			cashCount = count;
			KMTools.SetActive(pnlUpgrading, true);
			KMTools.SetActive(pnlUpgrade, false);
		}
		else
		{
			KMTools.SetActive(pnlFull, true);
		}
	}
	
	/// <summary>
	/// Same as EnableSliderByCopper, but marks the upgrade as gold-paid.
	/// </summary>
	public void EnableSliderByGold(int count)
	{
		var equipStat = propsCtrl.currentSlot.props.GetComponent<Equip>().eStat;
		if(equipStat.level != 10)
		{
			this.paramTime = 0;
			sliUpgrading.sliderValue = 0;
			isCopper = false;
			
			isUpgrading = true;
			cashCount = count;
			KMTools.SetActive(pnlUpgrading, true);
			KMTools.SetActive(pnlUpgrade, false);
		}
		else
		{
			KMTools.SetActive(pnlFull, true);
		}
	}
	
	
	/// <summary>
	/// Rolls against succeeRate through KMTools.OddsByInt.
	/// </summary>
	protected bool CalcResult()
	{
		return KMTools.OddsByInt(succeeRate);
	}

	/// <summary>
	/// Opens the upgrade panel and refreshes its stat table, or shows pnlFull at level 10.
	/// </summary>
	public void BtnToUpgradePnl()
	{
		var equipStat = propsCtrl.currentSlot.props.GetComponent<Equip>().eStat;
		if(equipStat.level!=10)
		{
			KMTools.SetActive(pnlUpgrade, true);
			RefreshStat();
		}
		else
		{
			KMTools.SetActive(pnlFull, true);
		}
	}
	
	/// <summary>
	/// Fills the upgrade panel's labels for the current equipment. It then rebuilds the stat table
	/// with one row per nonzero stat, showing the stat's value now and at the next level, taken
	/// from GM.FindEquipStat.
	/// </summary>
	protected void RefreshStat()
	{
		StatEquip prop = propsCtrl.currentSlot.props.GetComponent<Equip>().eStat;
		
		labSucceesRate.text = succeeRate + "%";
		sprEquip.spriteName = prop.strKey;
		labLevelEquip.text = prop.level.ToString();
		labNameEquip.text = prop.Name;

		labCopperUpgrade.text = prop.upgradeCostByCopper.ToString();
		labGoldUpgrade.text = prop.upgradeCostByGlod.ToString();

		// clear table
		foreach(Transform child in tblStat.transform)
		{
			// Deactivating first hides the old row at once, because Destroy only removes the
			// object at the end of the frame.
			child.gameObject.SetActive(false);
			Destroy(child.gameObject);
		}

		// The stats for level+1 are looked up once and read by every row below; BtnToUpgradePnl
		// only reaches this method below level 10.
		StatEquip nextStat = GM.FindEquipStat(prop.strKey, prop.level+1);
		EquipUpgradeInfo info;

		// Stats at zero are left out, so every row added here is a stat the equipment actually
		// has.
		if (prop.HP != 0)
		{
			info = KMTools.AddChild<EquipUpgradeInfo>(tblStat.gameObject, preHP);
			info.labPrevious.text = prop.HP.ToString();
			info.labAfter.text = nextStat.HP.ToString();
		}

		if (prop.MP != 0)
		{
			info = KMTools.AddChild<EquipUpgradeInfo>(tblStat.gameObject, preMP);
			info.labPrevious.text = prop.MP.ToString();
			info.labAfter.text = nextStat.MP.ToString();
		}

		if (prop.ATK != 0)
		{
			info = KMTools.AddChild<EquipUpgradeInfo>(tblStat.gameObject, preATK);
			info.labPrevious.text = prop.ATK.ToString();
			info.labAfter.text = nextStat.ATK.ToString();
		}

		if (prop.DEF != 0)
		{
			info = KMTools.AddChild<EquipUpgradeInfo>(tblStat.gameObject, preDEF);
			info.labPrevious.text = prop.DEF.ToString();
			info.labAfter.text = nextStat.DEF.ToString();
		}

		if (prop.moveSpeed != 0)
		{
			info = KMTools.AddChild<EquipUpgradeInfo>(tblStat.gameObject, preMoveSpeed);
			info.labPrevious.text = prop.moveSpeed.ToString();
			info.labAfter.text = nextStat.moveSpeed.ToString();
		}

		if (prop.hitRecover != 0)
		{
			info = KMTools.AddChild<EquipUpgradeInfo>(tblStat.gameObject, preHitRecover);
			info.labPrevious.text = prop.hitRecover.ToString();
			info.labAfter.text = nextStat.hitRecover.ToString();
		}

		if (prop.force != 0)
		{
			info = KMTools.AddChild<EquipUpgradeInfo>(tblStat.gameObject, preForce);
			info.labPrevious.text = prop.force.ToString();
			info.labAfter.text = nextStat.force.ToString();
		}

		if (prop.MPRecover != 0)
		{
			info = KMTools.AddChild<EquipUpgradeInfo>(tblStat.gameObject, preMPRecover);
			info.labPrevious.text = prop.MPRecover.ToString();
			info.labAfter.text = nextStat.MPRecover.ToString();
		}

		// Asks the table to lay out the newly added rows.
		tblStat.repositionNow = true;
	}
}
