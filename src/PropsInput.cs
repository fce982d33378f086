/*
 * While Fire1 is held, casts a ray each frame from the camera found among this object's parents,
 * up to 5 units against the GUI layer mask, and makes the hit slot PropsCtrl's current slot.
 */
using UnityEngine;

public class PropsInput : MonoBehaviour {
	#region RayCast Slot 
	Ray ray;
	RaycastHit hit;
	protected Camera targetCamera {
		get{
			// Found once and cached.
			if(mCamera == null) {
				mCamera = KMTools.FindInParents<Camera>(this.gameObject);
			}
			return mCamera;
		}
	}
	private Camera mCamera;

	protected PropsCtrl ctrl {
		get {
			if(mCtrl == null) {
				mCtrl = PropsCtrl.self;
			}
			return mCtrl;
		}
	}
	private PropsCtrl mCtrl;
	
	#endregion
	
	void Update () {
		InputEvent();	
	}
	
	private void InputEvent() {
		if( Input.GetButton("Fire1")) {
			ray = targetCamera.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit, 5,LayerMaskCtrl.GUILM)) 
			{
				PropsSlot tSlot = hit.collider.GetComponent<PropsSlot>();
				if(tSlot != null && tSlot != ctrl.currentSlot)
					ctrl.currentSlot = tSlot;
			}
		}
	}

}
