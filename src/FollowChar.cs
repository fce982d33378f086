/*
 * A fighter's HUD holder under HUDRoot: keeps itself on the interface over the screen point of its
 * target (the fighter's HUDPos); name, bars and texts go into its grid.
 */
using UnityEngine;

public class FollowChar : MonoBehaviour {
	public UIGrid grid;
	protected Transform target;

	public void Init(Transform t)
	{
		target = t;
	}

	void LateUpdate()
	{
		Camera uiCamera = UICamera.currentCamera;
		if(target == null || Camera.main == null || uiCamera == null)
			return;
		Vector3 pos = uiCamera.ScreenToWorldPoint(Camera.main.WorldToScreenPoint(target.position));
		pos.z = transform.position.z;
		transform.position = pos;
	}
}
