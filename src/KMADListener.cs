/*
 * Logs callbacks from Chartboost, AdMob and RevMob. Event handlers are attached in OnEnable and
 * detached in OnDisable, and the RevMob install callback also calls KMADManager.InitRevMobLink.
 * Instance finds the listener in the scene on first use.
 */
using UnityEngine;

public class KMADListener : MonoBehaviour, IRevMobListener {

	private static KMADListener instance;
	void Awake()
	{
	}

	// Use this for initialization
	void OnEnable(){
		// Each handler is added to a static event, so every subscription must be matched in
		// OnDisable, or a disabled or destroyed listener would still be called.
		Chartboost.didCacheInterstitialEvent += didCacheInterstitialEvent;
		Chartboost.didFailToCacheInterstitialEvent += didFailToCacheInterstitialEvent;
		Chartboost.didFinishInterstitialEvent += didFinishInterstitialEvent;
		Chartboost.didCacheMoreAppsEvent += didCacheMoreAppsEvent;
		Chartboost.didFailToCacheMoreAppsEvent += didFailToCacheMoreAppsEvent;
		Chartboost.didFinishMoreAppsEvent += didFinishMoreAppsEvent;
		
		AdMob.receivedAdEvent += receivedAdEvent;
		AdMob.failedToReceiveAdEvent += failedToReceiveAdEvent;
		AdMob.interstitialReceivedAdEvent += interstitialReceivedAdEvent;
		AdMob.interstitialFailedToReceiveAdEvent += interstitialFailedToReceiveAdEvent;


	// InitiAD runs after the handlers are attached, on every enable.
	InitiAD();
	}

	void OnDisable(){
		// Removal mirrors OnEnable one for one, so enabling again does not add a second copy of
		// each handler.
		Chartboost.didCacheInterstitialEvent -= didCacheInterstitialEvent;
		Chartboost.didFailToCacheInterstitialEvent -= didFailToCacheInterstitialEvent;
		Chartboost.didFinishInterstitialEvent -= didFinishInterstitialEvent;
		Chartboost.didCacheMoreAppsEvent -= didCacheMoreAppsEvent;
		Chartboost.didFailToCacheMoreAppsEvent -= didFailToCacheMoreAppsEvent;
		Chartboost.didFinishMoreAppsEvent -= didFinishMoreAppsEvent;
		
		AdMob.receivedAdEvent -= receivedAdEvent;
		AdMob.failedToReceiveAdEvent -= failedToReceiveAdEvent;
		AdMob.interstitialReceivedAdEvent -= interstitialReceivedAdEvent;
		AdMob.interstitialFailedToReceiveAdEvent -= interstitialFailedToReceiveAdEvent;
	}

	private void InitiAD()
	{
	}



   public static KMADListener Instance
	{
		get
		{
			// The search runs only while no instance is cached, and the result is kept for later
			// calls.
			if(instance == null)
			{
				instance = (KMADListener) FindObjectOfType( typeof( KMADListener ) );
				
			}
			
			// Returns null after logging an error when no active listener is found.
			if (!instance)
				Debug.LogError( "KMADListener could not find himself!" );
			
			return instance;
		}
	}

	#region Chartboost Listener

	/// <summary>
	/// The Chartboost handlers only log the location or reason they are given.
	/// </summary>
	void didCacheInterstitialEvent( string location )
	{
		Debug.Log( "didCacheInterstitialEvent: " + location );
	}
		
		
	void didFailToCacheInterstitialEvent( string location )
	{
		Debug.Log( "didFailToCacheInterstitialEvent: " + location );
	}
		
		
	void didFinishInterstitialEvent( string reason )
	{
		Debug.Log( "didFinishInterstitialEvent: " + reason );
	}
		
		
	void didCacheMoreAppsEvent()
	{
		Debug.Log( "didCacheMoreAppsEvent" );
	}
		
		
	void didFailToCacheMoreAppsEvent()
	{
		Debug.Log( "didFailToCacheMoreAppsEvent" );
	}
		
		
	void didFinishMoreAppsEvent( string reason )
	{
		Debug.Log( "didFinishMoreAppsEvent: " + reason );
	}

	#endregion
	
	#region AdMob Listener
	
	/// <summary>
	/// The AdMob handlers log the event and, on failure, the error text.
	/// </summary>
	void receivedAdEvent()
	{
		Debug.Log( "receivedAdEvent" );
	}
	
	
	void failedToReceiveAdEvent( string error )
	{
		Debug.Log( "failedToReceiveAdEvent: " + error );
	}
	
	void interstitialReceivedAdEvent()
	{
		Debug.Log( "interstitialReceivedAdEvent" );
	}
	
	
	void interstitialFailedToReceiveAdEvent( string error )
	{
		Debug.Log( "interstitialFailedToReceiveAdEvent: " + error );
	}
	
	#endregion
	/// <summary>
	/// Implement IRevMobListener
	/// </summary>
	/// <param name="revMobAdType">Rev mob ad type.</param>
	public void InstallDidReceive(string revMobAdType)
	{
		// The log line comes before the call to InitRevMobLink, so it is written whatever that
		// call does.
		Debug.Log("Revmob Ad did InstallDidReceive.");
		KMADManager.InitRevMobLink();
	}
	
	/// <summary>
	/// The remaining RevMob callbacks log a fixed message that leaves out revMobAdType.
	/// </summary>
	public void InstallDidFail(string revMobAdType)
	{
		Debug.Log("Revmob Ad did InstallDidFail.");
	}
	
	public void AdDidReceive(string revMobAdType)
	{
		Debug.Log("Revmob Ad did receive.");
	}
	
	public void AdDidFail(string revMobAdType)
	{
		Debug.Log("Revmob Ad did fail.");
	}
	
	public void AdDisplayed(string revMobAdType)
	{
		Debug.Log("Revmob Ad displayed.");
	}
	
	public void UserClickedInTheAd(string revMobAdType)
	{
		Debug.Log("Revmob Ad clicked.");
	}
	
	public void UserClosedTheAd(string revMobAdType)
	{
		Debug.Log("Revmob Ad closed.");
	}
}
