/*
 * After a 0.3 second delay that also adds RotationCamera, moves the camera each frame by the
 * player's horizontal displacement, leaving its height unchanged.
 */
using UnityEngine;

public class FollowCamera : MonoBehaviour {

	protected Transform mTarget;
	protected bool isInit;
	
	protected Vector3 toPos = Vector3.zero;
	protected Vector3 previousPos = Vector3.zero;
	
	protected Transform target{
		get{
			if (mTarget == null){ 
				mTarget = GameCtrl.self.playerChar.transform;						
			}
			return mTarget;
		}
	}
	

	public void Init(Vector3 pos,Ground ground){
		transform.position += pos;
		// Without a target the method returns before scheduling InvokeInit, so isInit stays false
		// and the camera never follows.
		if(target == null) return;
		
		previousPos = target.position;
		Invoke("InvokeInit",0.3f);
		
	}

	private void InvokeInit(){
		isInit = true;	
		gameObject.AddComponent<RotationCamera>();				
	}
	
	private void Update () {
		if(isInit){
			toPos = target.position - previousPos;
			toPos.y = 0;
			transform.position += toPos;
			previousPos = target.position;
		}
		
	}
}
