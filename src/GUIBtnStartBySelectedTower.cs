/*
 * A tap only forwards to GUISelectTowerCtrl.BtnStart; this script holds no state.
 */
using UnityEngine;

/// <summary>
/// 确认选择武将后，进入关卡
/// </summary>
public class GUIBtnStartBySelectedTower : MonoBehaviour {

    void OnClick()
    {
        GUISelectTowerCtrl.self.BtnStart();
    }
}
