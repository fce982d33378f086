/*
 * On click, shows the linked menu character's info when one is set.
 */
using UnityEngine;

public class BtnCharInfo : MonoBehaviour {

	public MenuChar menuChar;
	void OnClick(){
		if(menuChar != null){
			 menuChar.DisplayCharInfo();
		}
	}
}
