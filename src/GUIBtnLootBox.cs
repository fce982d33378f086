/*
 * A chest button. The first tap hands this box to LevelLootCtrl, which calls OpenEvent back to
 * show what the chest holds.
 */
using UnityEngine;

/// <summary>
/// 控制宝箱的开启
/// </summary>
[ExecuteInEditMode]
public class GUIBtnLootBox : MonoBehaviour {
	
    public UISprite sprBox;
    public GameObject effParent;
    public GameObject descParent;

    protected bool isOpen = false;

    void Start()
    {
        // debug用
        if(sprBox == null)
            sprBox = GetComponentInChildren<UISprite>();
    }

    void OnClick()
    {
        // 没开启过才会响应
        if(!isOpen)
            LevelLootCtrl.self.BtnLootBoxEvent(this);
    }

    /// <summary>
    /// 开启宝箱时候的纪录
    /// </summary>
    /// <param name="pre"> 特效对象</param>
    /// <param name="text"> 内容文本</param>
    public void OpenEvent(GameObject pre, string text)
    {
        // The flag is set first so OnClick never opens the same chest twice. The collider is
        // turned off as well, to block further taps.
        isOpen = true;
        collider.enabled = false;
        GameObject go = KMTools.AddGameObj(descParent, pre);
        UILabel lab = go.GetComponentInChildren<UILabel>();
        lab.text = text;
        // The opening effect prefab comes from LevelLootCtrl, not from the caller.
        KMTools.AddGameObj(effParent, LevelLootCtrl.self.preOpenEffect);
        sprBox.spriteName = "chest_open";
        audio.Play();
    }
}
