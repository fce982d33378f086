/*
 * The game's ad glue over the Chartboost, AdMob and RevMob services. Removing ads costs 100 gold
 * and is kept in PlayerPrefs, so no ad is started from then on; "more games" still opens.
 */
using UnityEngine;

public static class KMADManager {
	const string keyRemoveAD = "removeAD";
	const string location = "Default";
	static RevMob revmob;

	static bool isRemoveAD {
		get { return PlayerPrefs.GetInt(keyRemoveAD, 0) != 0; }
	}

	/// <summary>
	/// Banner, interstitial and the RevMob session, whose listener is the KMADListener object.
	/// </summary>
	public static void InitAD()
	{
		if(isRemoveAD)
			return;
		AdMob.createBanner();
		Chartboost.showInterstitial(location);
		revmob = RevMob.Start("KMADListener");
	}

	/// <summary>
	/// Called when the RevMob session is ready: makes its ad link.
	/// </summary>
	public static void InitRevMobLink()
	{
		if(isRemoveAD || revmob == null)
			return;
		revmob.CreateAdLink();
	}

	/// <summary>
	/// The caller has checked the 100 gold; once removed, nothing more is paid.
	/// </summary>
	public static void RemoveAD()
	{
		if(isRemoveAD)
			return;
		GM.PayCash(0, 100);
		PlayerPrefs.SetInt(keyRemoveAD, 1);
	}

	public static void ShowChartboostMoreGames()
	{
		Chartboost.showMoreApps();
	}
}
