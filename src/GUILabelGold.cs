/*
 * Callers pass already formatted gold text; nothing here reads GM.
 */
using UnityEngine;

/// <summary>
/// 显示角色金币
/// </summary>
public class GUILabelGold : MonoBehaviour {

    public UILabel txt;

    public void UpdateGold(string gold)
    {
        txt.text = gold;
    }
}
