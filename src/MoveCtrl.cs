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
		Vector3 tmp = transform.position;
		
		if(!canMoveX) tmp.x = startPos.x;
		if(!canMoveY) tmp.y = startPos.y;
		if(!canMoveZ) tmp.z = startPos.z;
		
		transform.position = tmp;
	}
}
