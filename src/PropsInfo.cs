/*
 * Info panel for one item: Refresh clears the previous stat rows and shows name, level, sprite
 * and, optionally, a price; DisplayEquipInfo then adds stat rows one by one through
 * AddStatToTable.
 */
using UnityEngine;

public class PropsInfo : MonoBehaviour {
	public enum InfoType {buy,sell}
	
	public InfoType infoType;
	protected StatProps current;
	public UILabel txtName;
	public UILabel txtLevel;
	public UITable tblStat;
	public GameObject cashParent;
	public UISprite sprProps;
	
	public void Refresh(StatProps stat, GameObject pre = null) {
		foreach(Transform t in tblStat.transform) {
			Destroy(t.gameObject);
		}
		current = stat;
		txtName.text = stat.Name;
		txtLevel.text = Localization.instance.Get("level")+":  "+stat.level;
		
		// The price row needs both a cash parent and a prefab; ShowMoney reads current, so it runs
		// after current is set.
		if(cashParent != null && pre != null) {
			ShowMoney(pre);
		}
		sprProps.spriteName = stat.strKey;
	}
	
	public UILabel ShowMoney(GameObject pre) {
		foreach(Transform t in cashParent.transform) {
			Destroy(t.gameObject);
		}
		GameObject go = KMTools.AddGameObj(cashParent,pre,true,false);
		UILabel lb = go.GetComponentInChildren<UILabel>();
		switch(infoType) {
		case InfoType.buy:
			if(current.price_gold != 0) {
				lb.text = current.price_gold.ToString();
			} else if(current.price_coin != 0) {
				lb.text = current.price_coin.ToString();
			}
			break;
		case InfoType.sell:
			if(current.price_coin != 0) {
				// Sell price is half the coin price with integer division, so 15 gives 7; a
				// gold-only item keeps the label text from the prefab.
				lb.text = (current.price_coin / 2)+"";
			} else if(current.price_gold != 0) {
				
			}
			break;
		}
		return lb;
	}
	
	public UILabel AddStatToTable(LabelInGroup pre,string text) {
		LabelInGroup lig = KMTools.AddChild<LabelInGroup>(tblStat.gameObject,pre,true,false);
		UILabel lb = lig.labTarget;
		lb.text = text;
		// Asks the table to lay out the new row.
		tblStat.repositionNow = true;
		return lb;
	}
}
