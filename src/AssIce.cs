/*
 * Exposes the ice prefab through static self, which AttributeAssets reads for Ice.
 */
using UnityEngine;

public class AssIce : MonoBehaviour {

	public GameObject iceAssetsPre;

	public static AssIce self;
	void Awake(){
		self = this;
	}

}
