/*
 * Builds the pre-battle tower picker. Icons are cloned from prefab lists, matched by strKey, into
 * a pool table and a picked table. The picked list holds at most five distinct keys, and the start
 * button hands those keys to TowerCtrl in pick order. The static self lets icon buttons reach this
 * one instance, and the stat label is rebuilt as NGUI colour-coded text whenever a tower is
 * inspected.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUISelectTowerCtrl : MonoBehaviour {
	
	public List<GUIBtnSelectTowerIcon> selectIconsPre;
	public List<GUIBtnRomoveTowerIcon> selectedIconsPre;
	
	public UITable selectTable;
	public UITable selectedTable;
	
	public UILabel statInfo;
	
	/// <summary>
	/// Live picked icons, and the only record of the pick; BtnStart reads it and RomoveSelectedIcon
	/// trims it.
	/// </summary>
	protected List<GUIBtnRomoveTowerIcon> selectedIcons = new List<GUIBtnRomoveTowerIcon>();
	
	public static GUISelectTowerCtrl self;
	private void Awake(){
		self = this;
	}
	
	/// <summary>
	/// Searches the prefab list by key in order and returns null when no prefab has that key.
	/// </summary>
	protected GUIBtnSelectTowerIcon SelectPre(string strkey){
		foreach(GUIBtnSelectTowerIcon btn in selectIconsPre){
			if(btn.strKey == strkey){
				return btn;
			}
		}
		return null;
	}
	protected GUIBtnRomoveTowerIcon SelectedPre(string strkey){
		foreach(GUIBtnRomoveTowerIcon btn in selectedIconsPre){
			if(btn.strKey == strkey){
				return btn;
			}
		}
		return null;
	}
	public GUIBtnSelectTowerIcon CreateSelect(string strkey){
		GUIBtnSelectTowerIcon guiBtnIcon = KMTools.AddChild<GUIBtnSelectTowerIcon>(selectTable.gameObject,SelectPre(strkey),true);
		selectTable.repositionNow = true;
		return guiBtnIcon;
	}
	public GUIBtnRomoveTowerIcon CreateSelected(string strkey){
		// Returns null without adding anything when five icons are already picked or the key is
		// already present, so callers must handle null.
		if(selectedIcons.Count >= 5){
			return null;
		}
		foreach(GUIBtnRomoveTowerIcon icon in selectedIcons){
			if(icon.strKey == strkey){
				return null;
			}
		}
		GUIBtnRomoveTowerIcon guiBtnIcon = KMTools.AddChild<GUIBtnRomoveTowerIcon>(selectedTable.gameObject,SelectedPre(strkey),true);
		selectedIcons.Add(guiBtnIcon);
		selectedTable.repositionNow = true;
		return guiBtnIcon;
	}
	public void RomoveSelectedIcon(string strkey){
		foreach(GUIBtnRomoveTowerIcon icon in selectedIcons){
			if(icon.strKey == strkey){
				// Returning straight after Remove stops the foreach from moving on over the
				// changed list, which would throw.
				selectedIcons.Remove(icon);
				Destroy(icon.gameObject);
				selectedTable.repositionNow = true;
				return;
			}
		}
	}
	public void DisplayTowerInfo(StatTower statTower){
		statInfo.text = statTower.Name;
		statInfo.text+= "  " + Localization.instance.Get("level")+ ":" +statTower.level +"  " ;
		statInfo.text+= statTower.Desc +"\n";
		// [7FFF00] starts an NGUI colour run and [-] ends it, so only the numbers are tinted.
		statInfo.text+= Localization.instance.Get("HP")+"[7FFF00]"+statTower.HP + "[-]  ";
		statInfo.text+= Localization.instance.Get("ATK")+"[7FFF00]"+statTower.ATK + "[-] ";
		statInfo.text+= Localization.instance.Get("DEF")+"[7FFF00]"+statTower.DEF + "[-]\n";
		statInfo.text+= Localization.instance.Get("lifeTime")+"[7FFF00]"+statTower.lifeTime + "[-]   ";
		statInfo.text+= Localization.instance.Get("coldDownTime")+"[7FFF00]"+statTower.coldTime + "[-]   ";
		if(statTower.statTime>0){
			statInfo.text+= Localization.instance.Get("propertyTime")+ "[7FFF00]"+statTower.statTime+ "[-]   ";
		}
		statInfo.text+= Localization.instance.Get("ATKRange")+"[7FFF00]"+statTower.ATKRange + "[-]\n";
		statInfo.text+= Localization.instance.Get("buildNeedMP")+"[7FFF00]"+statTower.needMP + "[-]";
	}
	public void BtnStart(){
		TowerCtrl towerCtrl = TowerCtrl.self;
		foreach(GUIBtnRomoveTowerIcon icon in selectedIcons){
			towerCtrl.AddTowerToList(icon.strKey);
		}
		towerCtrl.CreateIconsByIDs();
		towerCtrl.isSelectTower = false;
	}
}
