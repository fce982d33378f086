/*
 * Exposes the electrical prefab through static self, which AttributeAssets reads for Electricity.
 */
using UnityEngine;

public class AssElectrical : MonoBehaviour {

	public GameObject eleAssetsPre;
	
	public static AssElectrical self;
	void Awake(){
		self = this;
	}
	
}
