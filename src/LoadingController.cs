/*
 * Shows a random localized loading tip, saves player data, then starts an asynchronous load of
 * GM.currentSceneName.
 */
using UnityEngine;

public class LoadingController : MonoBehaviour 
{
    protected const string keyHead = "LoadingTip";
    public UILabel labTip;

	void Start ()
    {
        // Random.Range with ints excludes the maximum, so the keys run from LoadingTip1 to
        // LoadingTip7.
        labTip.text = Localization.instance.Get(keyHead + Random.Range(1, 8));
        GM.SavePlayerData();
        Application.LoadLevelAsync(GM.currentSceneName);
	}
}
