/*
 * A tap adds the tower keyed by strKey to the selection, then shows that tower's stats.
 */
using UnityEngine;

/// <summary>
/// 武将选择
/// </summary>
public class GUIBtnSelectTowerIcon : MonoBehaviour {

    public string strKey = string.Empty;
    void OnClick()
    {
        GUISelectTowerCtrl.self.CreateSelected(strKey);
        GUISelectTowerCtrl.self.DisplayTowerInfo(GM.FindTowerStat(strKey));
    }
}
