/*
 * On click, asks MenuCtrl to show toPanel, records this button in the click history, then hides
 * each listed lower panel. It also runs in edit mode.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class BtnGoToPanel : MonoBehaviour {
	
	public GameObject toPanel;
	public List<GameObject> hideLowPanel = new List<GameObject>();
	
	void OnClick () {
		MenuCtrl.self.ToPanel (toPanel, true);
		MenuCtrl.self.AddToClickButtonHistory(gameObject);
		
		for(int i = 0; i < hideLowPanel.Count; i++){
			KMTools.SetActive(hideLowPanel[i],false);
		}
	}
}
