using UnityEngine;

/// <summary>
/// A tower icon in the upgrade menu; clicks are ignored while it is locked.
/// </summary>
public class UITower : MonoBehaviour {
    public bool isUnlock;

    public string towerStrKey = "T0001";

    public GameObject modelPrefab;
    protected StatTower mStat;

    public StatTower stat
    {
        // Be Call only once, because it put value in mStat
        get
        {
            // Caches the stat and reloads it when the stored level changes, so an upgrade shows
            // the new values.
            if(mStat == null)
            {
                mStat = GM.FindTowerStat(towerStrKey); 
            }

            // If Tower TowerStrKey of level is Update => the mStat need to refresh and get new value of mStat
            if (mStat.level != GM.FindTLevelByStrKey(towerStrKey))
            {
                mStat = GM.FindTowerStat(towerStrKey);
            }

            return mStat;
        }
    }

    private void OnClick()
    {
        if(isUnlock)
        {
            UpgradeCtrl.self.BtnUITower(this);
        }
    }
}
