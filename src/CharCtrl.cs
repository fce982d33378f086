/*
 * Scene singleton holding the selectable weapon prefabs and the revive effect. Char.Init and
 * Char.Revive read it through self.
 */
using UnityEngine;
/// <summary>
/// CharCtrl.cs
/// 对应预设体HeroChar
/// </summary>
public class CharCtrl : MonoBehaviour {

	/// <summary>
	/// The weapons prefab.
	/// </summary>
	public GameObject[] weaponsPre;
    public GameObject effRevivePre;
    
    public static CharCtrl self;
    void Awake() 
	{
		self = this;
	}

    public GameObject FindWeaponByName(string name)
    {
        GameObject weapon = null;
        // The loop scans every prefab, so with duplicate names the last match wins; no match
        // returns null.
        for (int i = 0; i < weaponsPre.Length; i++)
        {
            if (weaponsPre[i].name == name)
            {
                weapon = weaponsPre[i];
            }
        }
        return weapon;
    }
}
