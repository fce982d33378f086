/*
 * Sets the gold amount text on the UILabel on the same object, which is looked up once and cached.
 */
using UnityEngine;

public class UILabGold : MonoBehaviour {
		
	private UILabel mTxt;
	
	private UILabel txt 
	{
		get
		{ 
			if (mTxt == null) 
				mTxt = GetComponent<UILabel>(); 
			return mTxt; 
		}
	}
		
	public void UpdateGold(string text) 
{ 
	txt.text = text;
}
}
