/*
 * Drives the main menu. Awake loads data; Init builds the level, skill, props, equipment and
 * achievement views. The class also switches panels, keeps a button history for going back,
 * animates the currency labels, and routes the quit, purchase and ad requests. Other menu scripts
 * reach it through the static self and wait on isInit, which Init sets last. After Init,
 * LateUpdate compares GM's copper, gold and EXP with the last shown values and pushes new text to
 * every label registered through the AddDelegate methods.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MenuCtrl : MonoBehaviour
{

    // Panel collection
    public GameObject commonPanel;
    public GameObject startToPanel;

    // Big level collection
    public BigLevel[] AllBigLevels;

    public List<GameObject> panels = new List<GameObject>();

    // Trace the Click button that can history to trace the UI component in true time
    public List<GameObject> clickButtonHistory = new List<GameObject>();

    // Trace the copper < gold < exp of amount change, when the value change will let the UI component effect
    private int previousCopper;
    private int previousGold;
    private int previousEXP;
    /// <summary>
    /// Lerp progress for copper and EXP. Each grows by Time.deltaTime per frame and resets to 0 on
    /// reaching 1, so a change animates over about one second.
    /// </summary>
    private float copperParam;
    private float expParam;

    // Delegate value update of each UI component interface
    public bool isInit;
    /// <summary>
    /// Multicast delegates: one call updates every registered label, and null means no label has
    /// registered.
    /// </summary>
    private delegate void UpdateValue(string value);
    private UpdateValue updateCopperDel;
    private UpdateValue updateGoldDel;
    private UpdateValue updateEXPDel;

    // Some UI Item
    public GameObject iapPanelMain;
    public GameObject iapPanelDialog;
	public GameObject iaplibaoPanelDialog;
	public GameObject[] iapDialogContents;

	#region privateParam
	public static MenuCtrl self;
	/// <summary>
	/// Set to true by each popup-opening method below.
	/// </summary>
	public bool isPopuping;
    public float lastBackButtonTime;
    #endregion

    #region PlayerPrefsInit
    private void Awake()
    {
        // The Language key is deleted on every Awake; Start then sets Localization to Chinese only
        // while GM.isStart is false.
        PlayerPrefs.DeleteKey("Language");
        GM.LoadJsonData();
        LayerMaskCtrl.Init();
        self = this;
        // Resets timeScale to 1 so the deltaTime-driven counters and menu animations run even if
        // it was changed earlier.
        Time.timeScale = 1;
    }
    #endregion

    #region PlayerPrefsInit
    void Start ()
    {
        // On the first Start, only the flag and the language are set and Init is not called here.
        // Later Starts add AppPauseEvent if missing, open the detail panel and run Init.
        if(GM.isStart == false)
        {
            GM.isStart = true;
            Localization.instance.currentLanguage = "Chinese";
        }
        else
        {

            if (gameObject.GetComponent<AppPauseEvent>() == null)
            {
                gameObject.AddComponent<AppPauseEvent>();
            }

            ToDetailPanel();
            Init();
        }

        // IAPController is initialised on both paths.
        IAPController.self.Init();
    }
    #endregion

    #region LoadPlayerData(bool flag)
    public void LoadPlayerData()
    {
        // Loads saved player data and attaches AppPauseEvent; the check prevents a second
        // component on repeated calls.
        GM.LoadPlayerDate();
        if (gameObject.GetComponent<AppPauseEvent>() == null)
        {
            gameObject.AddComponent<AppPauseEvent>();
        }
    }
    #endregion

    #region Init
    public void Init()
    {
        // Each big level, if previous level is unlock, it will be init UIbigLevel->UISmallLevel
        for (int i = 0; i < AllBigLevels.Length; i++)
        {
            // The first big level always initialises, and each later one only if the level before
            // it has isUnlockAll set. For example, with A fully unlocked and B not, A and B init
            // but C does not.
            if (i == 0)
            {
                AllBigLevels[i].Init();
            }
            else
            {
                if (AllBigLevels[i - 1].isUnlockAll)
                {
                    AllBigLevels[i].Init();
                }
            }
        }

        // Lock and unlock the tower to Init of add skill
        UnlockSkillCtrl.self.UnlockTower();

        // Init add props and equipment, that can use attributes of display
        PropsCtrl.self.Init();
        EquipCtrl.self.Init();

        // Init add achievement
        LocalAchieveCtrl.self.Init();

        // Init flag
        isInit = true;                
    }
    #endregion

    #region Update
    void LateUpdate()
    {
        // Init While return function
        if (isInit == false)
        {
            return;
        }

        // If update copper delegate not null
        if (previousCopper != GM.copperCount)
        {
            // Without a registered label, previousCopper is never updated and the change stays
            // pending.
            if (updateCopperDel != null)
            {
                copperParam += Time.deltaTime;
                // Example: animating from 100 to 200 with copperParam at 0.5 shows 150. Mathf.Lerp
                // clamps t, and at 1 the exact count is shown and stored.
                updateCopperDel(((int)Mathf.Lerp(previousCopper, GM.copperCount, copperParam)).ToString());

                if (copperParam >= 1)
                {
                    
                    copperParam = 0;
                    previousCopper = GM.copperCount;
                    updateCopperDel(previousCopper.ToString());
                }
            }
        }

        // If update gold  delegate not null
        if (previousGold != GM.goldCount)
        {
            // Gold is not animated: the new count is pushed at once, and previousGold updates even
            // with no label registered.
            if (updateGoldDel != null)
            {
                updateGoldDel(GM.goldCount.ToString());
            }

            previousGold = GM.goldCount;
        }

        // If update exp delegate not null
        if (updateEXPDel != null)
        {
            if (previousEXP != GM.pointCount)
            {
                // Same pattern as copper, except the delegate is tested before the value
                // comparison.
                expParam += Time.deltaTime;
                updateEXPDel(((int)Mathf.Lerp(previousEXP, GM.pointCount, expParam)).ToString());

                if (expParam >= 1)
                {
                    updateEXPDel(GM.pointCount.ToString());
                    previousEXP = GM.pointCount;
                    expParam = 0;
                }
            }
        }
    }
    #endregion

    #region ToPanel(GameObject go, bool isRemove)
    public void ToPanel(GameObject go, bool isRemove)
    {
        // go is activated and every other entry in panels is deactivated; go need not be in the
        // list.
        KMTools.SetActive(go, true);

        for (int i = 0; i < panels.Count; i++)
        {
            if (panels[i] != go)
            {
                KMTools.SetActive(panels[i], false);
            }
        }

        if (isRemove)
        {
            // isRemove moves the shown panel to the world origin.
            go.transform.position = Vector3.zero;
        }

    }
    #endregion

    #region AddToClickButtonHistory(GameObject btnObj)
    public void AddToClickButtonHistory(GameObject btnObj)
    {
        // A button already in the list moves to the end, so each button appears once and the last
        // entry is the newest.
        if (clickButtonHistory.Contains(btnObj))
        {
            clickButtonHistory.Remove(btnObj);
        }
        Debug.Log("Adding history: " + btnObj.name);
        clickButtonHistory.Add(btnObj);
    }
    #endregion

    #region ToBackHistoryPanel()
    public void ToBackHistoryPanel()
    {
        // Needs two entries: the last one is the current panel and the one before it is the
        // target.
        if(clickButtonHistory.Count <= 1)
        {
            return;
        }

        Debug.Log("----- Back To Panel: " + clickButtonHistory[clickButtonHistory.Count - 1].name);

        clickButtonHistory.RemoveAt(clickButtonHistory.Count - 1);
        
        Debug.Log("clickButtonHistory Count:  " + clickButtonHistory.Count);

        // For example, [A, B, C] becomes [A, B] and B receives OnClick again; DontRequireReceiver
        // avoids an error when B has no OnClick.
        clickButtonHistory[clickButtonHistory.Count - 1].SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }
    #endregion

    #region AppQuitBox()
    void Update()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                AppQuitBox();

            }
        } 
    }

    public void AppQuitBox()
    {
        // AppQuit is passed as the callback and acts only when it receives true.
        KMUITools.Instance.ShowMessageBox(
           "温馨提示",
            "确认退出吗？",
            Localization.instance.Get("OK"),
            Localization.instance.Get("cancel"),
            AppQuit);
    }
    #endregion

    #region AppQuit(bool isSure)
    public void AppQuit(bool isSure)
    {
        if (!isSure) { return; }

        // Calls the AppExit method on the current Android activity; Update reaches this path only
        // on Android.
        AndroidJavaClass jcUnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jcActivity = jcUnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");//得到Android主activity
        jcActivity.Call("AppExit");
    }

    public void AppExit(string str)
    {
        Application.Quit();   
    }
    #endregion

    #region ToDetailPanel()
    public void ToDetailPanel()
    {
        ToPanel(startToPanel, true);
        KMTools.SetActive(commonPanel, true);
        // commonPanel stays visible alongside startToPanel. It is activated after ToPanel, so it
        // stays on even if it is in panels.
        commonPanel.transform.position = Vector3.zero;
    }
    #endregion

    #region AddDelegateCopperUpdate(UILabCopper lab)
    /// <summary>
    /// Adds the delegate copper to get a Add function use to display copper amount
    /// </summary>
    public void AddDelegateCopperUpdate(UILabCopper lab)
    {
        // += appends, so registering the same label twice makes it update twice per change.
        updateCopperDel += lab.UpdateCopper;
    }
    #endregion

    #region AddDelegateGoldUpdate(UILabGold lab)
    /// <summary>
    /// Adds the delegate gold to get a Add function use to display gold amount
    /// </summary>
    public void AddDelegateGoldUpdate(UILabGold lab)
    {
        updateGoldDel += lab.UpdateGold;
    }
    #endregion

    #region AddDelegateEXPUpdate(UILabEXP lab)
    /// <summary>
    /// Adds the delegate EXP to get a Add function use to display EXP amount
    /// </summary>
    public void AddDelegateEXPUpdate(UILabEXP lab)
    {
        updateEXPDel += lab.UpdateEXP;
    }
    #endregion

    #region IAP Function
    private void ShowIAPMainPanel()
	{

		IAPController.self.ShowIAPMainPanel ();

		isPopuping = true;

	}
    #endregion

    #region ShowConvertGoldsToFewCoppersWin()
    void ShowConvertGoldsToFewCoppersWin()
    {
        IAPController.self.ShowConvertGoldsToFewCoppersWin();

        isPopuping = true;
    }
    #endregion

    #region ShowConvertGoldsToSomeCoppersWin()
    public void ShowConvertGoldsToSomeCoppersWin()
    {
        IAPController.self.ShowConvertGoldsToSomeCoppersWin();

        isPopuping = true;
    }
    #endregion

    #region BuyLibao()
    public void BuyLibao()
	{
		IAPController.self.DoBuyIAPItems (IAPItemEnum.libao);
		isPopuping = true;
	}
    #endregion

    #region showlibao()
    public void showlibao()
	{
		KMTools.SetActive (this.iaplibaoPanelDialog, true);
		// Only x and y are reset to 0; z keeps the dialog's current value.
		iaplibaoPanelDialog.transform.position = new Vector3 (0, 0, iaplibaoPanelDialog.transform.position.z);
		isPopuping = true;
	}
    #endregion

    #region gameMore()
    public void gameMore()
    {
		// Calls gameMore on the Android activity, using the same bridge as AppQuit.
		AndroidJavaClass jcUnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jcActivity = jcUnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");//得到Android主activity

        jcActivity.Call("gameMore");
       
    }

    public void ShowChartboostMoreGames()
    {
        KMADManager.ShowChartboostMoreGames();
    }
    #endregion

    #region RemoveAD
    public void RemoveAD()
    {
        // The public overload asks for confirmation and passes the private bool overload as its
        // callback.
        KMUITools.Instance.ShowMessageBox(string.Empty, "Are you sure remove AD with 100 golds?", Localization.instance.Get("OK"), Localization.instance.Get("cancel"), RemoveAD);
    }

    void RemoveAD(bool isSure)
    {
        if(!isSure)
        {
            return;
        }
        
        // Ads are removed only when GM.IsHasGold(100) is true; otherwise a localized lack-of-gold
        // message is shown with a null callback.
        if(GM.IsHasGold(100))
        {
            KMADManager.RemoveAD();
        }
        else
        {
            KMUITools.Instance.ShowMessageBox(string.Empty, Localization.instance.Get("tipLackGold"), Localization.instance.Get("OK"), null);
        }
    }
    #endregion
}
