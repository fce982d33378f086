/*
 * Locks or unlocks each UILockTower in its list through AutoLock. ExecuteInEditMode also runs
 * Awake and Start in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UnlockSkillCtrl : MonoBehaviour {
	
	public UILockTower[] lockTowers;
	
	public static UnlockSkillCtrl self;
	
	void Awake()
	{
		self = this;
	}
	
	void Start () 
	{
		// Child components are collected only when no array is assigned.
		if(lockTowers == null)
			lockTowers = GetComponentsInChildren<UILockTower>();
				
	}
	
	public void UnlockTower()
	{	
		foreach(UILockTower ut in lockTowers)
			ut.AutoLock();
		
	}
}
