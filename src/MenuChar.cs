/*
 * Displays the main character's stats with equipment bonuses and keeps a weapon preview model in
 * step with the weapon slot. LateUpdate works only on every tenth frame: when slotWeapon.props is
 * a different object from the last one seen, UpdateEquipped swaps the model, and once
 * MenuCtrl.self.isInit is true the stat labels are rebuilt. OnEnable shows the stats at once under
 * the same isInit condition. DisplayCharInfo starts from statChar.Copy() and AddEquipStat adds
 * each equipped item onto that copy.
 */
using UnityEngine;

public class MenuChar : MonoBehaviour
{
    private StatChar stat;

    public UILabel labHP;
    public UILabel labMP;
    public UILabel labATK;
    public UILabel labDEF;
    public UILabel labHitRecover;
    public UILabel labForce;
    public UILabel labMoveSpeed;
    public UILabel labMPRecover;

    public EquipSlot slotWeapon;
    /// <summary>
    /// Compared by reference with slotWeapon.props; it starts null, so a slot that already holds an
    /// item builds the model on the first checked frame.
    /// </summary>
    protected Props previousWeapon;
    GameObject currentWeapon;
    public GameObject weaponPos;
    public GameObject[] weaponsPre;

    public static MenuChar self;

    // Stat of main character class
    private StatChar statChar
    {
        get
        {
            return GM.getStatChar;
        }
    }

    private StatEquip statWeapon
    {
        get
        {
            return GM.GetEquipped(EquipType.Weapon);
        }
    }
    private StatEquip statArmor
    {
        get
        {
            return GM.GetEquipped(EquipType.Armor);
        }
    }
    private StatEquip statHelmet
    {
        get
        {
            return GM.GetEquipped(EquipType.Necklace);
        }
    }
    private StatEquip statNecklace
    {
        get
        {
            return GM.GetEquipped(EquipType.Bagua);
        }
    }
    private StatEquip statBoot
    {
        get
        {
            return GM.GetEquipped(EquipType.Boot);
        }
    }
    private StatEquip statRing
    {
        get
        {
            return GM.GetEquipped(EquipType.ANch);
        }
    }

    private void Awake()
    {
        self = this;
    }

    void LateUpdate()
    {
        // The modulo limits both checks to frames 10, 20, 30 and so on.
        if (Time.frameCount % 10 == 0)
        {
            if (slotWeapon.props != previousWeapon)
            {
                previousWeapon = slotWeapon.props;
                UpdateEquipped();
            }

            // Have Init in MenuCtrl
            if (MenuCtrl.self.isInit)
            {
                DisplayCharInfo();
            }
        }
    }

    void OnEnable()
    {
        // The null check covers the case where MenuCtrl's Awake has not yet assigned self.
        if (MenuCtrl.self != null && MenuCtrl.self.isInit)
        {
            DisplayCharInfo();
        }
    }

    public GameObject FindWeaponByName(string name)
    {
        GameObject weapon = null;
        // Returns the first prefab whose name equals the key exactly, or null when none matches.
        for (int i = 0; i < weaponsPre.Length; i++)
        {
            if (weaponsPre[i].name == name)
            {
                weapon = weaponsPre[i];
                break;
            }
        }
        return weapon;
    }

    public void UpdateEquipped()
    {
        GameObject weaponPre = FindWeaponByName(GM.getStrKeyWeapon);
        if (currentWeapon != null)
        {
            // The old model is destroyed before a new one is added under weaponPos, so repeated
            // swaps do not stack models.
            Destroy(currentWeapon);
        }

        // weaponPre may be null here if the weapon key matches no prefab name.
        currentWeapon = KMTools.AddGameObj(weaponPos, weaponPre);
    }

    public void DisplayCharInfo()
    {
        // stat is reassigned from Copy on each call, so equipment bonuses are summed afresh on
        // every refresh instead of piling onto the last total.
        stat = statChar.Copy();
        AddEquipStat();

        labATK.text = stat.ATK.ToString();
        labDEF.text = stat.DEF.ToString();
        labHP.text = stat.HP.ToString();
        labMP.text = stat.MP.ToString();
        labMoveSpeed.text = stat.moveSpeed.ToString();

        labForce.text = stat.force.ToString();
        labHitRecover.text = stat.hitRecover.ToString();
        // Per-second regeneration rounded to one decimal; for example, MPRecover 5 over
        // MPCycleTime 2 shows "2.5/s".
        labMPRecover.text = KMTools.RoundToDecimal(stat.MPRecover / stat.MPCycleTime, 1) + "/s";
    }

    protected void AddEquipStat()
    {
        // Sums six slots (Armor, Boot, Necklace, Bagua, ANch, Weapon) and skips any slot whose
        // lookup returns null.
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
    /// Adds HP, MP, ATK, DEF, moveSpeed, hitRecover and force; MPRecover and MPCycleTime keep their
    /// base values.
    /// </summary>
    protected void AddEquipStat(StatEquip s)
    {
        stat.HP += s.HP;
        stat.MP += s.MP;
        stat.ATK += s.ATK;
        stat.DEF += s.DEF;
        stat.moveSpeed += s.moveSpeed;
        stat.hitRecover += s.hitRecover;
        stat.force += s.force;       
    }

}
