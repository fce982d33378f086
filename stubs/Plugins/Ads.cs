// Stand-in for the ad SDKs: Chartboost, AdMob and RevMob (with IRevMobListener). A service with
// no ads to show: every request is recorded, logged and answered with its "failed" callback.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class Chartboost
{
	public static readonly List<string> calls = new List<string>();
	public static event System.Action<string> didCacheInterstitialEvent;
	public static event System.Action<string> didFailToCacheInterstitialEvent;
	public static event System.Action<string> didFinishInterstitialEvent;
	public static event System.Action didCacheMoreAppsEvent;
	public static event System.Action didFailToCacheMoreAppsEvent;
	public static event System.Action<string> didFinishMoreAppsEvent;

	public static void showInterstitial(string location)
	{
		AdLog.Add(calls, "Chartboost", "showInterstitial " + location);
		// The failure event fires inside this call, before showInterstitial returns, unlike the
		// Chartboost SDK, whose events come later from native code.
		if (didFailToCacheInterstitialEvent != null) didFailToCacheInterstitialEvent(location);
	}

	public static void showMoreApps()
	{
		AdLog.Add(calls, "Chartboost", "showMoreApps");
		if (didFailToCacheMoreAppsEvent != null) didFailToCacheMoreAppsEvent();
	}
}

public static class AdMob
{
	public static readonly List<string> calls = new List<string>();
	public static event System.Action receivedAdEvent;
	public static event System.Action<string> failedToReceiveAdEvent;
	public static event System.Action interstitialReceivedAdEvent;
	public static event System.Action<string> interstitialFailedToReceiveAdEvent;

	public static void createBanner()
	{
		AdLog.Add(calls, "AdMob", "createBanner");
		if (failedToReceiveAdEvent != null) failedToReceiveAdEvent("no ad to show");
	}
}

public interface IRevMobListener
{
	void InstallDidReceive(string revMobAdType);
	void InstallDidFail(string revMobAdType);
	void AdDidReceive(string revMobAdType);
	void AdDidFail(string revMobAdType);
	void AdDisplayed(string revMobAdType);
	void UserClickedInTheAd(string revMobAdType);
	void UserClosedTheAd(string revMobAdType);
}

// A session whose callbacks go, a frame later, to the IRevMobListener on the named object.
public class RevMob
{
	public static readonly List<string> calls = new List<string>();
	readonly string listenerName;

	RevMob(string gameObjectName) { listenerName = gameObjectName; }

	// The install is registered; the listener hears InstallDidReceive.
	public static RevMob Start(string gameObjectName)
	{
		RevMob r = new RevMob(gameObjectName);
		r.Tell("Start " + gameObjectName, l => l.InstallDidReceive("install"));
		return r;
	}

	public void CreateAdLink()
	{
		Tell("CreateAdLink", l => l.AdDidFail("link"));
	}

	void Tell(string call, System.Action<IRevMobListener> callback)
	{
		AdLog.Add(calls, "RevMob", call);
		foreach (Object o in Object.FindObjectsOfType(typeof(MonoBehaviour)))
		{
			MonoBehaviour mb = (MonoBehaviour)o;
			if (mb is IRevMobListener && mb.gameObject.name == listenerName)
			{
				mb.StartCoroutine(Later((IRevMobListener)mb, callback));
				return;
			}
		}
	}

	static IEnumerator Later(IRevMobListener listener, System.Action<IRevMobListener> callback)
	{
		yield return null;
		callback(listener);
	}
}

static class AdLog
{
	internal static void Add(List<string> calls, string sdk, string call)
	{
		calls.Add(call);
		Debug.Log(sdk + ": " + call + " (no ad to show)");
	}
}
