/*
 * Global access through self to the cash-out popup, which DisplayCashOut turns on.
 */
using UnityEngine;

public class UIPopupCtrl : MonoBehaviour {

	
	public GameObject pnlCashOut;
	
	public static UIPopupCtrl self;
	
	private void Awake()
	{
		self = this;
	}
	
	public void DisplayCashOut()
	{
		KMTools.SetActive(pnlCashOut,true);
	}
}
