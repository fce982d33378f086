/*
 * Exposes the poison prefab through static self, which AttributeAssets reads for Poison.
 */
using UnityEngine;

public class AssPoison : MonoBehaviour {

	public GameObject poiAssetsPre;

	public static AssPoison self;
	void Awake(){
		self = this;
	}

}
