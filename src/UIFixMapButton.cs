/*
 * A tap records this button as the first history entry, but only while clickButtonHistory is still
 * empty.
 */
using UnityEngine;

/// <summary>
/// 地图上的按钮点击时刷新clickButtonHistory
/// </summary>
public class UIFixMapButton : MonoBehaviour {

    void OnClick()
    {
        if(MenuCtrl.self.clickButtonHistory.Count <= 0)
        {
            MenuCtrl.self.clickButtonHistory.Add(this.gameObject);
        }
    }
}
