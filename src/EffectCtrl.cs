/*
 * Publishes the transform of the last awakened instance through the static self.
 */
using UnityEngine;

public class EffectCtrl : MonoBehaviour {
	public static Transform self;

	void Awake () {
		self =transform;
	}
}
