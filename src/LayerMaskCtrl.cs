/*
 * Builds static physics layer masks once from layer names. Each mask is 1 shifted by the layer
 * index, so masks combine by OR for raycasts. If a name is missing, NameToLayer returns -1; C#
 * masks the shift count to five bits, giving 1 << 31.
 */
using UnityEngine;

public class LayerMaskCtrl
{
    public static int playerLM;
    public static int charLM;
    public static int towerLM;
    public static int enemyLM = 0;
    public static int groundLM;
    public static int GUILM;
    public static int lootLM;
    public static int TBaseLM;
    protected static bool isInit = false;

    public static void Init()
    {
        if (!isInit)
        {
            charLM = 1 << LayerMask.NameToLayer("Player");
            towerLM = 1 << LayerMask.NameToLayer("Tower");
            // The two layers are distinct bits, so this sum equals their OR.
            playerLM = charLM + towerLM;
            enemyLM = 1 << LayerMask.NameToLayer("Enemy");
            groundLM = 1 << LayerMask.NameToLayer("Ground");
            GUILM = 1 << LayerMask.NameToLayer("GUI");
            lootLM = 1 << LayerMask.NameToLayer("Loot");
            TBaseLM = 1 << LayerMask.NameToLayer("TowerBase");
            isInit = true;
        }
    }
}
