/*
 * Runs the upgrade screen for either the main character or one tower. BtnUIChar and BtnUITower set
 * isSelectTower and rebuild the view. Each rebuild destroys the previous detail and value objects
 * and clones the matching prefabs under detailParent and sliderParent. It also fills the name,
 * level and description labels and swaps the preview model while keeping its rotation. BtnUpgrade
 * reads isSelectTower to choose what to upgrade, then saves, redraws the same view, plays an
 * effect and sound, and raises achievement counters.
 */
using UnityEngine;

public class UpgradeCtrl : MonoBehaviour
{

    public UILabel charName;
    public UILabel level;
    public UILabel charDesc;
    public UILabel nextLevelEXP;

    public GameObject sliderParent;

    public GameObject detailParent;

    // ValueDetailForChar charSliderPre Same Component 
    // ValueDetailForChar towerSliderPre Same Component 
    public ValueDetailForChar charSliderPre;

    // DescDetailForChar charDetailPre Same Component 
    // DescDetailForTower towerDetailPre Same Component 
    public DescDetailForChar charDetailPre;

    public ValueDetailForTower towerSliderPre;
    public DescDetailForTower towerDetailPre;

    // Upgrade Advance action button GameObject
    public GameObject btnUpgrade;

    // Upgrade Advance action effect
    public GameObject effectUpgrade;

    // Effect with NGUI Sound Component
    public AudioClip soundEffect;

    public UILabel labUpgrade;

    protected GameObject sliderObj;
    protected GameObject detailObj;

    /// <summary>
    /// lastTower and statTower are only meaningful while isSelectTower is true; BtnUITower sets all
    /// three together.
    /// </summary>
    protected UITower lastTower;
    protected StatTower statTower;
    protected bool isSelectTower;

    // Default Char
    protected StatChar stat;      

    // Model position GameObject
    public GameObject modelPos;

    // Char prefab GameObject
    public GameObject charPrefab;

    // Char instace GameObject
    protected GameObject current;

    /// <summary>
    /// Carries the model's rotation across rebuilds, starting at (0, 180, 0) when no model exists
    /// yet.
    /// </summary>
    protected Vector3 localRot = Vector3.zero;
            
    public SpinWithMouse spiModelObj;

    public static UpgradeCtrl self;

    protected StatChar statChar
    {
        get
        {
            return GM.getStatChar;
        }
    }

    void Awake()
    {
        self = this;     
    }

    // Cn: 当GO对象 enable 且 MenuCtrl对象存在 => 点击UIChar button
    void OnEnable()
    {
        if (MenuCtrl.self != null && MenuCtrl.self.isInit)
        {
            BtnUIChar();
        }
    }
    
    public void BtnUITower(UITower uiT)
    {
        isSelectTower = true;
        lastTower = uiT;
        // UITower.stat reloads from GM when the stored level differs, so redraws after an upgrade
        // see the new level.
        statTower = lastTower.stat;
        DisPlayTowerInfo();
    }

    private void DisPlayTowerInfo()
    {
        if (detailObj != null)
        {
            Destroy(detailObj); 
        }
        if (sliderObj != null)
        {
            Destroy(sliderObj);
        }

        statTower = lastTower.stat;

        charDesc.text = statTower.Desc;
        charName.text = statTower.Name;
        level.text = Localization.instance.Get("level") + "： " + statTower.level;

        // New clones are needed because the previous detail and value objects were destroyed
        // above.
        sliderObj = KMTools.AddChild<ValueDetailForTower>(
            sliderParent, towerSliderPre).gameObject;

        detailObj = KMTools.AddChild<DescDetailForTower>(
            detailParent, towerDetailPre).gameObject;

        // DontRequireReceiver lets a clone without a Refresh method be passed over without an
        // error.
        sliderObj.SendMessage("Refresh", statTower, SendMessageOptions.DontRequireReceiver);
        detailObj.SendMessage("Refresh", statTower, SendMessageOptions.DontRequireReceiver);

        // 10 is the tower cap here. Below it, the needed EXP is shown in an NGUI color tag and the
        // upgrade button is enabled; at 10 the label reads maxLevel and BtnUpgrade's own check
        // blocks upgrading.
        if (statTower.level != 10)
        {
            nextLevelEXP.text = "[7FFF00]" + statTower.needEXP + "[-]";
            KMTools.SetActive(btnUpgrade.gameObject, true);
            labUpgrade.text = Localization.instance.Get("upgrade");
        }
        else
        {
            nextLevelEXP.text = string.Empty;           
            labUpgrade.text = Localization.instance.Get("maxLevel");
        }

        if (current != null)
        {
            // Keeps the old model's rotation so switching items does not reset how far it was
            // spun.
            localRot = current.transform.localEulerAngles;
            // Destroy current GameObject
            Destroy(current);
        }
        else
        {
            localRot = new Vector3(0, 180, 0);
        }

        // The tower model gets no collider or SpinWithMouse of its own; only spiModelObj is
        // pointed at it.
        current = KMTools.AddGameObj(modelPos, lastTower.modelPrefab);
        // With char model position
        current.transform.localPosition += new Vector3(0, 0, 0);

        current.transform.localEulerAngles = localRot;
        // MenuChar Script with Spin with mouse touch to make character height spin
        spiModelObj.target = current.transform;
    }

    public void BtnUIChar()
    {
        isSelectTower = false;
        DisplayCharInfo();
    }

    private void DisplayCharInfo()
    {
        if (detailObj != null)
        {
            Destroy(detailObj);
        }
        if (sliderObj != null)
        {
            Destroy(sliderObj);
        }

        // Value of character stastics
        stat = statChar.Copy();

        // Top right area
        AddEquipStat();
        // Char name
        charName.text = stat.Name;
        // Char level
        level.text = Localization.instance.Get("level") + "： " + stat.level;
        // Char desc
        charDesc.text = stat.Desc;

        // This clone gets no Refresh; DescDetailForChar fills its MP text from GM.getStatChar in
        // Start, without equipment.
        detailObj = KMTools.AddChild<DescDetailForChar>(
            detailParent, charDetailPre).gameObject;

        // The value panel receives stat with equipment added, and ValueDetailForChar compares it
        // with GM.getStatChar to show the bonus.
        sliderObj = KMTools.AddChild<ValueDetailForChar>(
            sliderParent, charSliderPre).gameObject;

        // sliderObj with ValueDetail script of Refresh Function to  ADD stat
        sliderObj.SendMessage("Refresh", stat, SendMessageOptions.DontRequireReceiver);

        // statChar is default
        if (statChar.level < 30)
        {
            // The upgrade need EXP 
            nextLevelEXP.text = "[7FFF00]" + stat.needEXP + "[-]";
            // 30 is the character cap and is tested on the base stat, while the needed EXP shown
            // comes from the equipped copy.
            KMTools.SetActive(btnUpgrade, true);
            labUpgrade.text = Localization.instance.Get("upgrade");
        }
        else
        {
            nextLevelEXP.text = string.Empty;
            labUpgrade.text = Localization.instance.Get("maxLevel");
        }

        // Init GO show Comfire gameObject Locate at right model position.
        if (current != null)
        {
            localRot = current.transform.localEulerAngles;
            
            // Destroy current GO
            Destroy(current);
        }
        else
        {
            localRot = new Vector3(0, 180, 0);
        }
        
        current = KMTools.AddGameObj(modelPos, charPrefab);
        // Applies the prefab's own localScale to the clone after AddGameObj creates it.
        current.transform.localScale = charPrefab.transform.localScale;
        current.transform.localEulerAngles = localRot;
        // With char model position
        current.transform.localPosition += new Vector3(0, 0, 0);

        // When click the char object will have an Action at screen, and has add mouse event for height spin
        SphereCollider sCol = current.AddComponent<SphereCollider>();
        // Adds a trigger sphere of radius 1.2 as the model's input area; only the y of its center
        // changes, to 0.78.
        sCol.radius = 1.2f;
        Vector3 center = sCol.center;
        center.y = 0.78f;
        sCol.center = center;
        sCol.isTrigger = true;

        // The model spins by its own SpinWithMouse at speed 3, and the shared spiModelObj is
        // retargeted to it as well.
        SpinWithMouse sM = current.AddComponent<SpinWithMouse>();
        sM.target = current.transform;
        sM.speed = 3;
        // MenuChar Script with Spin with mouse touch to make character height spin
        spiModelObj.target = current.transform;        
    }

    private void BtnUpgrade()
    {

        // selected tower
        if (isSelectTower)
        {
            StatTower s = statTower;
            // At level 10 or above, the press does nothing.
            if (s.level < 10)
            {
                // When CanUpgrade returns false, the cash-out popup opens instead.
                if (GM.CanUpgrade(s.needEXP))
                {
                    // Upgrade
                    GM.UpgradeEvent(s.needEXP);
                    // The redraw after saving reloads statTower through lastTower.stat, which
                    // picks up the level GM now reports.
                    GM.UpgradeTower(s.strKey);
                    // Save
                    GM.SavePlayerData();

                    // Refresh
                    DisPlayTowerInfo();

                    // play effect
                    Destroy(KMTools.AddGameObj(modelPos, effectUpgrade), 2);


                    // Update all towers level achievement
                    AchievementCtrl.curAch.allCharsLevels += 1;
                    // The counter is raised before RefreshAch runs with this id.
                    AchievementCtrl.RefreshAch(17);

                    // Play sound
                    NGUITools.PlaySound(soundEffect);
                }
                else
                {
                    UIPopupCtrl.self.DisplayCashOut();
                }
            }
        }
        // selected char
        else
        {
            // Get Main character setting stastics information
            StatChar s = GM.getStatChar;

            // Mirrors the tower branch with a cap of 30. It calls UpgradeChar before UpgradeEvent
            // and raises both charLevel and allCharsLevels.
            if (s.level < 30)
            {
                if (GM.CanUpgrade(s.needEXP))
                {
                    // Upgrade
                    GM.UpgradeChar();

                    GM.UpgradeEvent(s.needEXP);
                    // Save
                    GM.SavePlayerData();

                    // Refresh
                    DisplayCharInfo();

                    // play effect
                    Destroy(KMTools.AddGameObj(modelPos, effectUpgrade), 2);

                    // Update character upgrade achievement
                    AchievementCtrl.curAch.charLevel += 1;
                    AchievementCtrl.curAch.allCharsLevels += 1;

                    AchievementCtrl.RefreshAch(17);
                    AchievementCtrl.RefreshAch(16);

                    // Play sound
                    NGUITools.PlaySound(soundEffect);
                }
                else
                {
                    UIPopupCtrl.self.DisplayCashOut();
                }
            }
        }       
    }

    /// <summary>
    /// Same six-slot sum as MenuChar.AddEquipStat, applied to this class's stat.
    /// </summary>
    protected void AddEquipStat()
    {
        StatEquip armor = GM.GetEquipped(EquipType.Armor);
        if (armor != null)
        {
            AddEquipStat(armor);
        }

        StatEquip boot = GM.GetEquipped(EquipType.Boot);
        if (boot != null)
        {
            AddEquipStat(boot);
        }

        StatEquip helmet = GM.GetEquipped(EquipType.Necklace);
        if (helmet != null)
        {
            AddEquipStat(helmet);
        }

        StatEquip neck = GM.GetEquipped(EquipType.Bagua);
        if (neck != null)
        {
            AddEquipStat(neck);
        }

        StatEquip ring = GM.GetEquipped(EquipType.ANch);
        if (ring != null)
        {
            AddEquipStat(ring);
        }

        StatEquip weapon = GM.GetEquipped(EquipType.Weapon);
        if (weapon != null)
        {
            AddEquipStat(weapon);
        }
    }

    /// <summary>
    /// Adds HP, MP, ATK, DEF, moveSpeed and hitRecover; force keeps its base value, so the value
    /// panel shows no force bonus.
    /// </summary>
    protected void AddEquipStat(StatEquip s)
    {
        stat.HP += s.HP;
        stat.MP += s.MP;
        stat.ATK += s.ATK;
        stat.DEF += s.DEF;
        stat.moveSpeed += s.moveSpeed;
        stat.hitRecover += s.hitRecover;
    }

}
