/*
 * Exposes the recover prefab through static self, which AttributeAssets reads for Recover.
 */
using UnityEngine;

public class AssRecover : MonoBehaviour {

	public GameObject recoverPrefab;
	
	public static AssRecover self;
	void Awake(){
		self = this;
	}
	
}
