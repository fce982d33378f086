/*
 * Scene-wide factory for floating HUD pieces. Each method clones one inspector-assigned prefab
 * under the given parent, except AddFollow, which always parents under HUDRoot.go, and AddSpeak,
 * which also fills in the bubble text.
 */
using UnityEngine;

public class HUDCtrl : MonoBehaviour {
	public static HUDCtrl self = null;
	
	public FollowChar followCharPre;
	public GameObject txtNamePre;
	public HUDParent txtHUDPre; // text HUD
	public GameObject HPBarPre;
	public GameObject TTLBarPre;
	public GameObject MPBarPre;
	public GameObject speakPre;
	
	
	void Awake(){
		self = this;
	}
	
	public FollowChar AddFollow(){
		return KMTools.AddChild<FollowChar>(HUDRoot.go,followCharPre,true);
	}
	
	public GameObject AddTxtName(GameObject parent){
		return KMTools.AddGameObj(parent,txtNamePre,true);
	}
	public HUDParent AddTxtHUD(GameObject parent){
		return KMTools.AddChild<HUDParent>(parent,txtHUDPre,true);
	}
	public GameObject AddHPBar(GameObject parent){
		return KMTools.AddGameObj(parent,HPBarPre,true); 
	}
	public GameObject AddTTLBar(GameObject parent){
		return KMTools.AddGameObj(parent,TTLBarPre,true); 
	}
	public GameObject AddMPBar(GameObject parent){
		return KMTools.AddGameObj(parent,MPBarPre,true); 
	}
	/// <summary>
	/// The bubble is destroyed desTime seconds later, so after 3 s by default; a desTime of zero or
	/// less keeps it until the caller removes it.
	/// </summary>
	public GameObject AddSpeak(GameObject parent,string txt,bool isTable = true,float desTime = 3.0f){
		GameObject speak = KMTools.AddGameObj(parent,speakPre,true);
		speak.GetComponentInChildren<UILabel>().text = txt;
		if(desTime > 0){
			Destroy(speak.gameObject,desTime);
		}
		return speak;
	}
}
