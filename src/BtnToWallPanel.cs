/*
 * On click, shows the wall panel through WallCtrl's shared instance.
 */
using UnityEngine;

public class BtnToWallPanel : MonoBehaviour {
	void OnClick(){
		WallCtrl.instance.OpenWallPanel();
	}
}
