/*
 * Static platform flags computed when the class is first used: portable for Android or iPhone, iOS
 * for iPhone only.
 */
using UnityEngine;

public class GlobalManager : MonoBehaviour {

	public static bool isPortable = (Application.platform == RuntimePlatform.Android 
	                                 || Application.platform == RuntimePlatform.IPhonePlayer);

	public static bool isiOS = (Application.platform == RuntimePlatform.IPhonePlayer);

	// Use this for initialization
	void Start () {
	
	}
}
