/*
 * Only records the type; GUIBtnBugDrug must be tapped afterwards for a purchase to happen.
 */
using UnityEngine;

/// <summary>
/// 弹回复药剂的询问窗按钮
/// </summary>
public class GUIBtnDrug : MonoBehaviour {

    public RecoverType recoverType;

    void OnClick()
    {
        // 设置购买药剂的类型
        GUIRecoverCtrl.self.currentRecover = recoverType;
    }
}
