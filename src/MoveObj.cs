/*
 * Moves its object each frame at a constant per-second velocity along its local axes, upward by
 * default.
 */
using UnityEngine;

public class MoveObj : MonoBehaviour {
	public float moveX = 0;
	public float moveZ = 0;
	public float moveY= 1;

	void Update () {
		transform.Translate(new Vector3(moveX,moveY,moveZ)*Time.deltaTime);
	}

}
