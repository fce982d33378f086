/*
 * Mirrors target's active state onto this object's children, acting only on changes. Because the
 * flag starts false, the children are switched on the first frame the target is active.
 */
using UnityEngine;

public class AutoActive : MonoBehaviour {
	public GameObject target;
	bool isTargetActive;
	
	// Update is called once per frame
	void LateUpdate () {
		if(target.activeSelf ){//when target gameobject active,set this childrens active !
			if(!isTargetActive){
				foreach(Transform t in transform){
					KMTools.SetActive(t.gameObject,true);
				}
				isTargetActive = true;
			}
		}else{
			if(isTargetActive){
				foreach(Transform t in transform){
					KMTools.SetActive(t.gameObject,false);
				}
				isTargetActive = false;
			}
		}
	}
}
