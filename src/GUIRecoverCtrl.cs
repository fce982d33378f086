/*
 * Prices and sells HP and MP potions during battle. Start reads the current level and writes every
 * price label once. GUIBtnDrug stores the chosen type in currentRecover, and GUIBtnBugDrug then
 * calls Recover, which checks gold, applies the potion and pays. GUICtrl also reads goldRevive for
 * revives. Awake sets the singleton, but level stays null until Start, so no price can be read
 * before then.
 */
using UnityEngine;

/// <summary>
/// 管理购买道具UI
/// </summary>
public class GUIRecoverCtrl : MonoBehaviour
{
    public static GUIRecoverCtrl self;
    public RecoverType currentRecover;
    
    protected StatLevel level;
    public UILabel labSmallHP;
    public UILabel labSmallHPByTip;
    public UILabel labBigHP;
    public UILabel labBigHPByTip;
    public UILabel labSmallMP;
    public UILabel labSmallMPByTip;
    public UILabel labBigMP;
    public UILabel labBigMPByTip;
    public UILabel labGoldByChar;

    /// <summary>
    /// All prices are fractions of the level's lootGold, rounded down. With 300 lootGold, a small
    /// HP costs 30, a big HP 50, a small MP 42, a big MP 60, and a revive 150.
    /// </summary>
    protected int goldSmallHP
    {
        get { return level.lootGold / 10;}
    }
    protected int goldBigHP
    {
        get { return level.lootGold / 6; }
    }
    protected int goldSmallMP
    {
        get { return level.lootGold / 7; }
    }
    protected int goldBigMP
    {
        get { return level.lootGold / 5; }
    }
    public int goldRevive
    {
        get { return level.lootGold / 2; }
    }

    protected int goldByCurrentRecoverType
    {
        get
        {
            // Any value other than the four potion types costs 0.
            int gold = 0;
            switch (currentRecover)
            {
                case RecoverType.smallHP:
                    gold = goldSmallHP;
                    break;
                case RecoverType.bigHP:
                    gold = goldBigHP;
                    break;
                case RecoverType.smallMP:
                    gold = goldSmallMP;
                    break;
                case RecoverType.bigMP:
                    gold = goldBigMP;
                    break;
            }
            return gold;
        }
    }

    void Awake()
    {
        self = this;
    }

    void Start()
    {
        level = GM.GetStatLevel();
        Init();
    }

    private void Init()
    {
        labBigHP.text = goldBigHP.ToString();
        labBigHPByTip.text = goldBigHP.ToString();
        labBigMP.text = goldBigMP.ToString();
        labBigMPByTip.text = goldBigMP.ToString();
        labSmallHP.text = goldSmallHP.ToString();
        labSmallHPByTip.text = goldSmallHP.ToString();
        labSmallMP.text = goldSmallMP.ToString();
        labSmallMPByTip.text = goldSmallMP.ToString();
        // Shows the gold held at Start; Recover refreshes it after each purchase.
        labGoldByChar.text = GM.goldCount.ToString();
    }

    /// <summary>
    /// 根据玩家选择 花费金币购买并且使用相应的道具
    /// </summary>
    public void Recover()
    {
        int gold = goldByCurrentRecoverType;
        // Gold is checked before the stat, so a player short of gold sees the cash-out popup even
        // when the stat is full.
        if(GM.IsHasGold(gold) == false)
        {
            // 弹出金币不足的提示窗口
            GUIPopupCtrl.self.comCashOut.Play(true);
        }
        else
        {
            StatChar statChar = GameCtrl.self.character.stat;
            switch (currentRecover)
            {
                case RecoverType.smallHP:
                    // A full stat shows the notNeedRocover popup and returns before anything is
                    // paid.
                    if (statChar.HP >= statChar.maxHP)
                    {
                        GUIPopupCtrl.self.notNeedRocover.Play(true);
                        return;
                    }
                    // Small potions add half the maximum, capped at the maximum. With a maximum of
                    // 100, HP 30 becomes 80 and HP 70 becomes 100.
                    if (statChar.HP + statChar.maxHP / 2 > statChar.maxHP)
                    {
                        statChar.HP = statChar.maxHP;
                    }
                    else
                    {
                        statChar.HP += statChar.maxHP / 2;
                    }
                    break;
                case RecoverType.bigHP:
                    if (statChar.HP >= statChar.maxHP)
                    {
                        GUIPopupCtrl.self.notNeedRocover.Play(true);
                        return;
                    } 
                    statChar.HP = statChar.maxHP;
                    break;
                case RecoverType.smallMP:
                    if (statChar.MP >= statChar.maxMP)
                    {
                        GUIPopupCtrl.self.notNeedRocover.Play(true);
                        return;
                    }
                    if (statChar.MP + statChar.maxMP / 2 > statChar.maxMP)
                    {
                        statChar.MP = statChar.maxMP;
                    }
                    else
                    {
                        statChar.MP += statChar.maxMP / 2;
                    }
                    break;
                case RecoverType.bigMP:
                    if (statChar.MP >= statChar.maxMP)
                    {
                        GUIPopupCtrl.self.notNeedRocover.Play(true);
                        return;
                    }
                    statChar.MP = statChar.maxMP;
                    break;
            }
            // Payment happens only after a potion has been applied, and the gold label is then
            // refreshed from GM.
            GM.PayCash(0, gold);
            labGoldByChar.text = GM.goldCount.ToString();
        }
    }
}
