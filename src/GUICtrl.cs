/*
 * Singleton for the battle HUD, set in Awake so other scripts can call it. It eases the stage
 * progress bar toward the kill ratio and shows copper, EXP and key counts with floating loot text.
 * It also opens the win, lose and game-end panels through tweens. On death it pauses the game and
 * shows the revive price taken from GUIRecoverCtrl. Copper and EXP totals live in GM.gameData, so
 * GUIBtnQuitByHalfway reads the same numbers.
 */
using UnityEngine;

/// <summary>
/// 管理战斗UI的更新
/// </summary>
public class GUICtrl : MonoBehaviour
{
    public static GUICtrl self;
    public UIButtonTween tweenWin;

    public UIButtonTween tweenForwardLose;
    public UIButtonTween tweenReverseLose;

    public UILabel labOwnGlod;

    public UILabel labCopper;
    public UILabel labEXP;
    public UILabel labKey;

    public UITable tblTowerIcon;

    public UIButtonTween tweenSelectTower;

    public UISlider hsbStage;
    public UIButtonTween tweenGameEnd;

    /// <summary>
    /// Not serialized, so the count starts at zero and is changed only from code.
    /// </summary>
    [System.NonSerialized]
    public int kills = 0;
    /// <summary>
    /// Last kill and enemy counts seen by UpdateStage, used to skip recomputing when neither has
    /// changed.
    /// </summary>
    protected int paramKills = 0;
    [System.NonSerialized]
    public int enemyAmount = 0;
    protected int paramAmount = 0;

    /// <summary>
    /// Highest kill ratio so far; it never goes down.
    /// </summary>
    protected float currentStage = 0;

    public UILabel txtRevive;
    public DisplayDialog displayDialog;
    public BtnContinueGame colliderContinue;

    public HUDText lootHUDText;
    protected bool isAutoStage = false;

    public int copperCount
    {
        get{ return GM.gameData.copperCount;}
        set{ GM.gameData.copperCount = value;}
    }

    public int EXPCount
    {
        get{ return GM.gameData.EXPCount;}
        set{ GM.gameData.EXPCount = value;}
    }

    protected int reviveGold
    {
        get{ return GUIRecoverCtrl.self.goldRevive;}
    }

    void Awake()
    {
        self = this;
    }
    void Start()
    {    
        Debug.Log(GM.GetStatLevel().levelIndex);
        // Ads are set up only from level index 2 onward.
        if (GM.GetStatLevel().levelIndex >= 2)
        {
            KMADManager.InitAD();
        }
    }

    void LateUpdate()
    {
        if (isAutoStage)
        {
            UpdateStage();
        }
    }


    /// <summary>
    /// 关卡动画效应度条 速度根据敌人量计算
    /// </summary>
    protected void UpdateStage()
    {
        if (enemyAmount != paramAmount || kills != paramKills)
        {
            paramAmount = enemyAmount;
            paramKills = kills;
            // For example, 15 kills out of 60 enemies gives 0.25. A lower ratio, such as one
            // caused by a raised enemy count, is ignored.
            float stage = (kills * 1.0f) / paramAmount;
            if (stage > currentStage)
            {
                currentStage = stage;
            }
        }
        // At 60 frames per second the bar covers about 0.8 percent of the remaining gap each
        // frame. While timeScale is 0, deltaTime is 0 and the bar stays still.
        hsbStage.sliderValue = Mathf.Lerp(hsbStage.sliderValue, currentStage, Time.deltaTime * 0.5f);
    }

    /// <summary>
    /// 自动计算前进动画 amount关卡上的总敌人数
    /// </summary>
    public void EnableAutoStage(int amount)
    {
        enemyAmount = amount;
        isAutoStage = true;
    }

    /// <summary>
    /// 战斗胜利，弹出获胜面板
    /// </summary>
    public void DisPlayWinPanel()
    {
        tweenWin.Play(true);
        GM.LogGameEvent(GM.CZGameEvent.LevelWinAt);
    }

    /// <summary>
    /// 弹出通关面板
    /// </summary>
    public void DisPlayGameEnd()
    {
        tweenGameEnd.Play(true);
    }

    /// <summary>
    /// 角色死亡后弹出失败面板
    /// </summary>
    public void CharDeathEvent()
    {
        GameCtrl.self.isPause = true;
        Time.timeScale = 0;
        tweenForwardLose.Play(true);
        // Both labels are filled when the panel opens, so they show the price and the gold held at
        // the moment of death.
        txtRevive.text = reviveGold.ToString();
        labOwnGlod.text = GM.goldCount.ToString();
        GM.LogGameEvent(GM.CZGameEvent.LevelLoseAt);
        KMTapjoy.instance.NewTapjoyEvent("level_failed");
    }

    /// <summary>
    /// 消耗道具复活角色
    /// </summary>
    public void BtnRevive()
    {
        // Gold is checked before paying. When the player cannot afford the revive, the lose panel
        // stays open and the cash-out popup is shown.
        if (GM.IsHasGold(reviveGold))
        {
            GM.PayCash(0, reviveGold);
            tweenReverseLose.Play(true);
            Time.timeScale = 1;
            GameCtrl.self.isPause = false;
            GameCtrl.self.character.Revive();
            GM.LogGameEvent(GM.CZGameEvent.RebornAt);
        }
        else
        {
            GUIPopupCtrl.self.comCashOut.Play(true);
        }
    }
    /// <summary>
    /// 杀敌计数
    /// </summary>
    public void KillEnemyEvent()
    {
        kills++;
    }
    
    /// <summary>
    /// 获取铜币
    /// </summary>
    public void CopperEvent(int count)
    {
        copperCount += count;
        labCopper.text = copperCount.ToString();
        lootHUDText.Add(Localization.instance.Get("copper") + " + " + count, Color.yellow, 0.1f);
    }
    /// <summary>
    ///  获取经验值
    /// </summary>
    public void EXPEvent(int count)
    {
        EXPCount += count;
        labEXP.text = EXPCount.ToString();
    }

    /// <summary>
    /// 获取钥匙
    /// </summary>
    public void KeyEvent()
    {
        LevelLootCtrl.self.GetBoxKey();
        // The label shows GetKeyCount minus one, read after GetBoxKey has run.
        labKey.text = (LevelLootCtrl.self.GetKeyCount -1).ToString();
        lootHUDText.Add(Localization.instance.Get("boxKey") + " + 1", Color.green, 0.1f);
    }

    /// <summary>
    /// 手动调整进度条
    /// </summary>
    public void StageEvent(float value)
    {
        hsbStage.sliderValue = value;
    }

    /// <summary>
    ///  关卡开始的简单对话效果 不同关卡对话不同
    /// </summary>
    public void DialogEvent(bool active, string text = "", bool isClickContinue = false)
    {
        // With isClickContinue set, only the collider follows active, and the dialog's visibility
        // is left as it is.
        if (isClickContinue)
        {
            displayDialog.collider.enabled = active;
        }
        else
        {
            KMTools.SetActive(displayDialog.gameObject, active);
            displayDialog.collider.enabled = active;
        }

        // Text is shown only when it is non-empty and the dialog is being turned on.
        if (text != string.Empty && active)
        {
            displayDialog.DisplayText(text);
        }
    }

    /// <summary>
    /// 手动端口：设置武将对话
    /// </summary>
    public void SpeakEvent(bool enbal)
    {
        KMTools.SetActive(colliderContinue.gameObject, enbal);
        colliderContinue.enabled = enbal;
    }

    /// <summary>
    /// 战斗失败后弹回调用的按钮 退回选将界面
    /// </summary>
    public void BtnToMenu()
    {
        // The death panel stopped time; Invoke waits two seconds of scaled time, so time runs again.
        Time.timeScale = 1;
        this.Invoke("ToMenu", 2);
    }

    void ToMenu()
    {
        GM.GoToScene("Menu");
    }
}
