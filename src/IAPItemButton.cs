using UnityEngine;

public class IAPItemButton : MonoBehaviour {
	
	public IAPItemEnum iapItem;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		IAPController.self.DoBuyIAPItems(iapItem);
	}
}
