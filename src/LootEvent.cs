/*
 * Every frame, sends LootCollectEvent with this GameObject to each loot-layer collider within
 * radius. Receivers without that method are skipped. Char adds this component during Init.
 */
using UnityEngine;

public class LootEvent : MonoBehaviour {

	public float radius = 1F;

	void Update () {	
		UpdateEvent();
	}

	private void UpdateEvent(){
		Collider[] cols = Physics.OverlapSphere(transform.position, radius, LayerMaskCtrl.lootLM);
		foreach(Collider col in cols){
            col.SendMessage("LootCollectEvent", gameObject,SendMessageOptions.DontRequireReceiver);
		}
	}
    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.gray;

        Gizmos.DrawWireSphere(this.transform.position, radius);
    }
}
