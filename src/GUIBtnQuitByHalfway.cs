/*
 * Awards half of this battle's EXP and copper, rounded down, saves, then loads Menu. For example,
 * 7 copper gives 3.
 */
using UnityEngine;

/// <summary>
/// 战斗中途退出进入结束阶段
/// </summary>
public class GUIBtnQuitByHalfway : MonoBehaviour {

	void OnClick()
    {
        GM.ObtainEXP(GUICtrl.self.EXPCount / 2);
        GM.IncomeCash(GUICtrl.self.copperCount / 2, 0);
        GM.SavePlayerData();
        GM.GoToScene("Menu");
        // 退出到菜单
    }
}
