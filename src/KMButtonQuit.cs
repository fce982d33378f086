/*
 * Every Escape press calls MenuCtrl.AppQuit(true), with no cooldown, so each press repeats the
 * call.
 */
using UnityEngine;

/// <summary>
/// 放在除返回按钮和战斗场景外任何一个带Collider的GameObject上
/// </summary>
public class KMButtonQuit : MonoBehaviour {

    // Update is called once per frame
    void Update () {
    if (Input.GetKeyDown(KeyCode.Escape))
    {
        Debug.Log("Quit Button");
        MenuCtrl.self.AppQuit(true);
    }
	}
}
