/*
 * On click, opens the offer wall through WallCtrl's shared instance.
 */
using UnityEngine;

public class BtnShowYouMiWall : MonoBehaviour {
	void OnClick(){
		WallCtrl.instance.BtnToWall();
	}
}
