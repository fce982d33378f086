/*
 * Exposes the quicken prefab through static self, which AttributeAssets reads for Quicken.
 */
using UnityEngine;

public class AssQuicke : MonoBehaviour {

	public GameObject quiAssetsPre;
	
	public static AssQuicke self;
	void Awake(){
		self = this;
	}
	
}
