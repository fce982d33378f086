/*
 * A tap buys the potion type last stored by GUIBtnDrug.
 */
using UnityEngine;

/// <summary>
/// 购买角色近期需求的药水
/// </summary>
public class GUIBtnBugDrug : MonoBehaviour {

    void OnClick()
    {
        GUIRecoverCtrl.self.Recover();
    }
}
