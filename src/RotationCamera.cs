/*
 * Orbits the camera about a vertical axis through the player, at the camera's own height, by half
 * the touch turn angle each frame, then faces the player.
 */
using UnityEngine;

public class RotationCamera : MonoBehaviour {

	protected Transform target;	
	
	protected Vector3 axis{
		get{ return new Vector3(target.position.x,transform.position.y,target.position.z); }
	}
	
	private void Start () {
		target = GameCtrl.self.playerChar.transform;
	}
	
	private void Update () {
		DetectTouchMovement.Calculate();

		if(Mathf.Abs(DetectTouchMovement.turnAngleDelta) > 0){
	    	transform.RotateAround(axis, Vector3.up, DetectTouchMovement.turnAngleDelta/2);
			transform.LookAt(target);
		}
	}
}
