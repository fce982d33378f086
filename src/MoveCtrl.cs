/*
 * After other updates each frame, locks the chosen axes back to the Start position, undoing any
 * movement along them.
 */
using UnityEngine;

public class MoveCtrl : MonoBehaviour {

	private Vector3 startPos;
	public bool canMoveX = true;
	public bool canMoveY = true;
	public bool canMoveZ = true;
	
	private void Start () {
		startPos = transform.position;
	}
	
	private void LateUpdate () {
		Vector3 pos = transform.position;
		
		if(!canMoveX) pos.x = startPos.x;
		if(!canMoveY) pos.y = startPos.y;
		if(!canMoveZ) pos.z = startPos.z;
		
		transform.position = pos;
	}
}
