/*
 * Exposes the fire prefab through static self, which AttributeAssets reads for Fire.
 */
using UnityEngine;

public class AssFire : MonoBehaviour {

	public GameObject fireAssetsPre;

	public static AssFire self;
	void Awake(){
		self = this;
	}

}
