/*
 * Undoes GUIBtnPause, always setting the time scale back to 1.
 */
using UnityEngine;

public class GUIBtnResume : MonoBehaviour
{
    void OnClick()
    {
        Time.timeScale = 1.0f;
        GameCtrl.self.isPause = false;
    }
}
