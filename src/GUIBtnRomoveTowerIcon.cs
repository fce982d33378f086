/*
 * A tap asks GUISelectTowerCtrl to remove the selected icon keyed by strKey.
 */
using UnityEngine;

/// <summary>
/// 卸下武将图标
/// </summary>
public class GUIBtnRomoveTowerIcon : MonoBehaviour {

    public string strKey = string.Empty;
    void OnClick()
    {
        GUISelectTowerCtrl.self.RomoveSelectedIcon(strKey);
    }
}
