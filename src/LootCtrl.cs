/*
 * Spawns copper and box-key pickups as children of this object, with copper placed at a given
 * transform's position.
 */
using UnityEngine;

public class LootCtrl : MonoBehaviour {
	public Copper copperPrefab;
	public BoxKey  boxKeyPrefab;
	
	public static LootCtrl self;
	void Awake() {
		self = this;
	}

	public Copper AddCopper(Transform parent,int copper) {
		Copper copperLoot = KMTools.AddChild<Copper>(gameObject,copperPrefab,true,false);
		copperLoot.transform.position = parent.position;
		copperLoot.Init(copper);
		return copperLoot;
	}

	public void AddCopper(Transform parent,int copper,int count) {
		// Example: copper 10 and count 3 give three drops of 3 plus one of 1; a count of 0 throws
		// on the division.
		int ave = copper / count;
		int last = copper % count;
		
		for (int i = 0; i < count; ++i) {
			this.AddCopper(parent,ave);
		}
		
		
		if(last >0) {
			this.AddCopper(parent,last);
		}	
	}

	public BoxKey AddBoxKey(Vector3 pos) {
		BoxKey k = KMTools.AddChild<BoxKey>(gameObject,boxKeyPrefab,true,false);
		k.Init(pos);
		return k;
	}
}
