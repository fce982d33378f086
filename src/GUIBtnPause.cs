/*
 * A tap freezes scaled time, marks GameCtrl as paused and logs app_pause.
 */
using UnityEngine;

public class GUIBtnPause : MonoBehaviour {

    void OnClick()
    {
        Time.timeScale = 0.0f;
        GameCtrl.self.isPause = true; 
        KMTapjoy.instance.NewTapjoyEvent("app_pause");
    }
}
