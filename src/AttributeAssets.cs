/*
 * Turns an AttributeType into a spawned effect. It picks the prefab held by the matching Ass*
 * singleton and instantiates it under the given parent with KMTools.AddGameObj. The singleton for
 * the requested type must already have run Awake.
 */
using UnityEngine;

public class AttributeAssets : MonoBehaviour {

	public static AttributeAssets self;
	void Awake(){
		self = this;
	}

	public virtual GameObject AddStateEffect(GameObject parent, AttributeType aType){
		switch(aType)
		{
		case AttributeType.Fire:
			return KMTools.AddGameObj(parent, AssFire.self.fireAssetsPre, false, false);
		case AttributeType.Ice:
			return KMTools.AddGameObj(parent, AssIce.self.iceAssetsPre, false, false);
		case AttributeType.Poison:
			return KMTools.AddGameObj(parent, AssPoison.self.poiAssetsPre, false, false);
		case AttributeType.Quicken:
			return KMTools.AddGameObj(parent, AssQuicke.self.quiAssetsPre, false, false);
		case AttributeType.Vertigo:
			return KMTools.AddGameObj(parent, AssVertigo.self.verAssetsPre, false, false);
		case AttributeType.Electricity:
			return KMTools.AddGameObj(parent, AssElectrical.self.eleAssetsPre, false, false);
		case AttributeType.Recover:
			return KMTools.AddGameObj(parent, AssRecover.self.recoverPrefab, false, false);
		case AttributeType.Chaos:
			return KMTools.AddGameObj(parent, AssChaos.self.chaosAssetsPre, false, false);
		}
		// Any type without a case here gets null.
		return null;
	}
}
