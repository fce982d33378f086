/*
 * Prepares the purchase menu. It removes the one-time gold button if it was already bought,
 * destroys every Android-only object, and then re-lays out the table.
 */
using UnityEngine;

public class IAPMenuCtrl : MonoBehaviour {
	
	public GameObject[] ios_objs;
	public GameObject[] android_objs;
	public GameObject btn_iap_1Golds;
	public UITable objParent;
	
	public static IAPMenuCtrl self;
	
	void Awake()
	{
		self =  this;
	}
	
	// Use this for initialization
	void Start () 
	{
		// Defaults to 1, so the button stays until PurchaseSucceed stores 0.
		int has = PlayerPrefs.GetInt("btn_iap_1Golds", 1);
		if(has == 0)
		{
			GameObject.Destroy(btn_iap_1Golds);
		}
		
		foreach(var android_obj in android_objs)
		{
			GameObject.Destroy(android_obj);
		}
		
		objParent.repositionNow = true;
	}
}
