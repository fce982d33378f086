/*
 * Holds a boundary kind and an entered flag; no behaviour of its own.
 */
using UnityEngine;

public class StopCameraTrigger : MonoBehaviour {

	public BoundaryType bType;
	public bool isEnter;
	
	public enum BoundaryType{
		TopDown,
		Left,
		Right,
	}
}
