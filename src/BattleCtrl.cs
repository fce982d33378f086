/*
 * Runs a level as a state machine that Update steps through: typed prologue pages, then a
 * shrinking prologue image, then enemy spawning, then a Victory state that does nothing. Start
 * builds the prologue from prologuePre, or skips straight to Battle, and appends the enemies read
 * from data/battleTest to enemyList. Clicks on the prologue object reach BtnClick, which sets
 * btnClickContinue. PrologueTextEffect consumes that flag to either finish the current page or
 * start the next one. Battle hands enemies to EnemyCtrl.self one per frame, capped by
 * enemyCountMax.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleCtrl : MonoBehaviour
{
    public enum State
    {
        PrologueText, // 序章文字部分
        ProloguePic, // 序章图片部分
        Battle, // 战斗部分
        Victory // 胜利部分
    }
    public State state;

    public GameObject prologueParent;
    public bool isShowDefaultPrologue;
    public GameObject prologuePre;
    public List<string> txtPrologue = new List<string>();
    private UILabel labPrologue;
    private UIFilledSprite sprPrologue;
    public float showTxtTimeDis = 0.8f;
    private bool isStartTxt = false; // 开始显示文字动画标志
    private TypewriterEffect textEffect;
    private int txtListIndex = 0; // 根据序列显示文字动画
    /// <summary>
    /// Starts true so the first page begins without a click.
    /// </summary>
    private bool btnClickContinue = true; // 点击继续标志

    public int enemyCountMax = 4;
    private int enemyIndex = 0; // 根据序列生成敌人
    public List<StatEnemy> enemyList = new List<StatEnemy>();

    public static BattleCtrl self = null;

    /// <summary>
    /// Replaces the list reference rather than copying it. If this runs before Start, RamdonEnemy
    /// then appends the test enemies to the caller's own list.
    /// </summary>
    public void Init(int max, List<StatEnemy> list)
    {
        enemyCountMax = max;
        enemyList = list;
    }

    void Awake()
    {
        self = this.GetComponent<BattleCtrl>();
    }

    void Start()
    {
        StartPrologue();
        RamdonEnemy();
    }

    void Update()
    {
        switch (state)
        {
            case State.PrologueText:
                PrologueTextEffect();
                break;
            case State.ProloguePic:
                PrologueFillEffect();
                break;
            case State.Battle:
                Battle();
                break;
            case State.Victory:
                break;
        }
    }

    #region PrologueText 序章文字部分
    public void StartPrologue()
    {
        if (prologuePre != null)
        {
            if (prologueParent == null)
            {
                prologueParent = this.gameObject;
            }
            GameObject prologue = KMTools.AddGameObj(prologueParent, prologuePre, true, false);
            labPrologue = prologue.GetComponentInChildren<UILabel>();
            sprPrologue = prologue.GetComponentInChildren<UIFilledSprite>();
            // Every click on the spawned prologue sends BtnClick to this object.
            UIButtonMessage btnMsg = prologue.AddComponent<UIButtonMessage>();
            btnMsg.target = this.gameObject;
            btnMsg.functionName = "BtnClick";
        }
        else
        {
            // With no prefab there is no prologue at all, and enemies start spawning on the next
            // frame.
            state = State.Battle;
        }
    }

    public void PrologueTextEffect()
    {
        if (labPrologue != null)
        {
            // 开始标志
            if (!isStartTxt)
            {
                if (btnClickContinue)
                {
                    // After the last page, only the UILabel component is destroyed. On the next
                    // frame labPrologue compares equal to null, so the else branch below keeps
                    // state at ProloguePic.
                    if (txtListIndex > txtPrologue.Count - 1)
                    {
                        Destroy(labPrologue);
                        state = State.ProloguePic;
                        return;
                    }
                    // The label stays disabled while its text is replaced and the TypewriterEffect
                    // is attached.
                    labPrologue.enabled = false;
                    btnClickContinue = false;
                    isStartTxt = true;
                    labPrologue.text = txtPrologue[txtListIndex];
                    txtListIndex++;
                    textEffect = labPrologue.gameObject.AddComponent<TypewriterEffect>();
                    labPrologue.enabled = true;
                }
            }
            else
            {
                // Once the effect component is gone, the page counts as done and the next click
                // starts the next page. For example, a click mid-typing destroys the effect below;
                // one frame later this branch clears isStartTxt, and the flag was already
                // consumed, so a second click is needed to advance.
                if (textEffect == null)
                {
                    isStartTxt = false;
                }
                else if (btnClickContinue)
                {
                    btnClickContinue = false;
                    Destroy(textEffect);
                    // Uses index minus one because txtListIndex was already advanced when this
                    // page started, so the whole page appears at once.
                    labPrologue.text = txtPrologue[txtListIndex - 1];
                }
            }
        }
        else
        {
            state = State.ProloguePic;
        }
    }

    public void PrologueFillEffect()
    {
        if (sprPrologue != null)
        {
            // Drops by 0.005 every frame, so a full fill (1) empties in 200 frames whatever the
            // frame rate.
            sprPrologue.fillAmount -= 0.005f;
            if (sprPrologue.fillAmount <= 0)
            {
                // Destroys the sprite's parent, which removes the whole prologue object when the
                // sprite is a direct child of it.
                Destroy(sprPrologue.transform.parent.gameObject);
                state = State.Battle;
            }
        }
        else
        {
            state = State.Battle;
        }
    }

    public void BtnClick()
    {
        btnClickContinue = true;
    }
    #endregion

    #region Battle 战斗部分
    public void Battle()
    {
        // Spawns one enemy per frame. Example with max 4 and 10 listed enemies: entries 0 to 3
        // spawn, then the code waits until EnemyCtrl has no enemies left. Max then becomes 8 and
        // entries 4 to 7 spawn, then 16 and entries 8 and 9 spawn. Index 10 then exceeds the list
        // and state becomes Victory.
        if (enemyIndex < enemyCountMax)
        {
            // Victory is set as soon as the list runs out; the enemies already spawned are not
            // checked here.
            if (enemyIndex > enemyList.Count - 1)
            {
                state = State.Victory;
                return;
            }
            CreateEnemy(enemyList[enemyIndex]);
            enemyIndex++;
        }
        else
        {
            if (EnemyCtrl.self.enemys.Count == 0)
            {
                enemyCountMax += enemyCountMax;
            }
        }
    }

    private void CreateEnemy(StatEnemy s)
    {
        // Every enemy is created at the world origin.
        EnemyCtrl.self.CreateEnemy(s, new Vector3(0, 0, 0));
    }
    #endregion

    private void RamdonEnemy()
    {
        // These are added after whatever Init supplied.
        StatEnemy[] enemys = ReadFileTool.AddressToClasses<StatEnemy>("data/battleTest");
        for (int i = 0; i < enemys.Length; i++)
        {
            enemyList.Add(enemys[i]);
        }
    }
}
