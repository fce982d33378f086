/*
 * Spins its object each frame by the given degrees per second around its local axes.
 */
using UnityEngine;

public class RotateObj : MonoBehaviour {
	public float xSpeed = 0;
	public float ySpeed = 0;
	public float zSpeed = 0;

	void Update () {
		transform.Rotate(new Vector3(xSpeed,ySpeed,zSpeed)*Time.deltaTime);
	}

}
