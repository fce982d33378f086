/*
 * Springs an NGUI draggable panel so that followObj lands at the center of its clip area. Awake
 * removes the component when no panel is set.
 */
using UnityEngine;

public class UIFollowOnChild : MonoBehaviour
{
	public UIDraggablePanel mDrag;
	public GameObject followObj;

	void Awake ()
	{
		if (mDrag == null)
		{
			Debug.Log("is null",gameObject);
			Destroy(this);
			return;
		}

	}

	public void Recenter()
	{
		Vector4 clip = mDrag.panel.clipRange;
		Transform panelTrans = mDrag.panel.cachedTransform;
		Vector3 pos = panelTrans.localPosition;
		// The clip offset shifts the panel position to the clip area's center.
		pos.x += clip.x;
		pos.y += clip.y;
		// Panel-space offset, transformed to world space
		pos = panelTrans.parent.TransformPoint(pos);

		// Spring the panel to this calculated position
		mDrag.currentMomentum = Vector3.zero;
		
		Transform t = followObj.transform;
		
		if(t!=null)
		{
			///move to child
			Vector3 childPos = mDrag.transform.InverseTransformPoint(followObj.transform.position);
			Vector3 centerPos = panelTrans.InverseTransformPoint(pos);
			Vector3 offset = childPos - centerPos;

			// Zero scale on an axis zeroes its offset, so the spring never moves that way.
			if(mDrag.scale.x==0f)
				offset.x = 0;
			if(mDrag.scale.y==0f)
				offset.y = 0;
			if(mDrag.scale.z==0f)
				offset.z = 0;
			SpringPanel.Begin(mDrag.gameObject, panelTrans.localPosition - offset, 8f);
		}
	}

	 
}
