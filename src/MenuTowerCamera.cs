/*
 * Fills the tower gallery table with one UITower per non-empty unlocked key, each wired to drag
 * this camera, and each frame casts a 5-unit forward ray against the GUI mask to find the tower in
 * front. A newly hit tower becomes currentT and triggers DisPlayTowerInfo.
 */
using UnityEngine;

public class MenuTowerCamera : MonoBehaviour {
	
	
	protected UITower currentT;
	
	private RaycastHit hit;
	private Vector3 dir;
	
	public UITable uiTowerTable;
	public UITable labelTable;
	public UILabel nameAndDesc;
	public UILabel statInfo;
	public BtnUpgradeTower button;
	
	public UITower[] uiTowerPre;


	private void Start () {
		// Captured once, so later rotation of this camera does not change the ray.
		dir = transform.TransformDirection(Vector3.forward);
		CreateUITower();
	}
	
	private void Update () {
		if(Physics.Raycast(transform.position,dir,out hit,5,LayerMaskCtrl.GUILM)){
			UITower t = hit.collider.GetComponent<UITower>();
			
			// Hitting the same tower again does nothing, and misses keep the previous selection.
			if(t != null && currentT != t){
				currentT = t;
				DisPlayTowerInfo();
			}
		}
		
		
	}
	
	private void CreateUITower(){
		string[] strs = GM.unlockTowerStrKey;		
		UITower ut;
		
		for(int i = 0;i < strs.Length;i++){
			if(!string.IsNullOrEmpty(strs[i])){
				ut = KMTools.AddChild(uiTowerTable.gameObject,FindUITowerByStrKey(strs[i]));
				ut.GetComponent<UIDragCamera>().draggableCamera = GetComponent<UIDraggableCamera>();
			}
		}
		
		uiTowerTable.repositionNow = true;
	}
	
	/// <summary>
	/// Returns the first prefab whose towerStrKey matches, or null when none does.
	/// </summary>
	private UITower FindUITowerByStrKey(string strKey){
		for(int i = 0;i < uiTowerPre.Length; i++){
			if(uiTowerPre[i].towerStrKey == strKey){
				return uiTowerPre[i];
			}
		}
		return null;
	}
	
	private void DisPlayTowerInfo(){
		UpgradeCtrl.self.BtnUITower(currentT);
	}
	private void OnDrawGizmosSelected(){
		Gizmos.color = Color.red;
		Vector3 dir = transform.TransformDirection(Vector3.forward) * 5;
		Gizmos.DrawRay(transform.position,dir);
	}
	
	public void BtnUpgradeTower(){
		DisPlayTowerInfo();
		UpgradeCtrl.self.SendMessage("BtnUpgrade");
	}
}
