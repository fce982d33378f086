/*
 * Exposes the most recently awakened instance through the static self field.
 */
using UnityEngine;

public class BackGroundCamera : MonoBehaviour {

	public static BackGroundCamera self;
	
	private void Awake () {
		self = this;
	}

}
