/*
 * Runs in edit mode too, and finds the child HUDText when none is assigned.
 */
using UnityEngine;

//HUD的父节点

[ExecuteInEditMode]
public class HUDParent : MonoBehaviour {
	//用已设置好的text   预览时可以允许特效
	public HUDText mText;

	// Use this for initialization
	void Start () {
		if (mText == null) mText = GetComponentInChildren<HUDText>();
	}
}
