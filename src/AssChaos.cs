/*
 * Exposes the chaos prefab through static self, which AttributeAssets reads for Chaos.
 */
using UnityEngine;

public class AssChaos : MonoBehaviour {

	public GameObject chaosAssetsPre;

	public static AssChaos self;
	void Awake(){
		self = this;
	}

}
