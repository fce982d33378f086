/*
 * Exposes the vertigo prefab through static self, which AttributeAssets reads for Vertigo.
 */
using UnityEngine;

public class AssVertigo : MonoBehaviour {

	public GameObject verAssetsPre;
	
	public static AssVertigo self;
	void Awake(){
		self = this;
	}
	
}
