/*
 * IMGUI developer menu. A borderless 60x60 button in the top-left corner toggles it. Once
 * menuCtrl.isInit is true, it offers buttons to unlock levels, unlock a fixed set of towers, and
 * grant copper and experience.
 */
using UnityEngine;

public class DEVTEST : MonoBehaviour
{
    bool isDev;
    public BigLevel biglevel;
    public MenuCtrl menuCtrl;

    void OnGUI()
    {
        // An empty GUIStyle draws no background, so only the texture shows.
        GUIStyle btnStyle = new GUIStyle();
        // 打开开发者界面
        if (GUI.Button(new Rect(0, 0, 60, 60), Resources.Load("alpha") as Texture, btnStyle))
        {
            isDev = !isDev;
        }

        // menuCtrl must be assigned, or opening the menu throws.
        if (isDev && menuCtrl.isInit)
        {
            // 给我解锁所有关卡吧
            if (GUI.Button(new Rect(100, 0, 100, 20), "unlock levels"))
            {
                biglevel.KMDebug();
            }

            // Unlock towers
            if (GUI.Button(new Rect(200, 0, 100, 20), "UnlockTower"))
            {
                GM.UnlockTower("T0001");
                GM.UnlockTower("T0002");
                GM.UnlockTower("T0003");
                GM.UnlockTower("T0004");
                GM.UnlockTower("T0005");
                GM.UnlockTower("T0006");
                GM.UnlockTower("T0009");
                GM.UnlockTower("T0008");
                GM.UnlockTower("T0010");
            }

            if (GUI.Button(new Rect(300, 0, 100, 20), "copper + EXP"))
            {
                // Adds 50000 copper and 500 as the second argument, then 50000 experience.
                GM.IncomeCash(50000, 500);
                GM.ObtainEXP(50000);
            }
        }
    }

}
