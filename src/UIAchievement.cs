/*
 * Controls one achievement row. Init must be called first, because ChangeDesc and BtnGet read the
 * stored parameters. RefreshButton sets the button for undone (disabled, gray), done but not
 * claimed (enabled) or claimed (disabled). BtnGet pays the rewards, marks the achievement claimed,
 * saves and logs a Tapjoy event.
 */
using UnityEngine;

public class UIAchievement : MonoBehaviour {
	public LabelInGroup btnGetAward;
	public UILabel labDesc;
	public UITable tblAwards;
	
	public UISprite spr;
	
	protected AchievementParam achParam;
	
	protected const string nameDontDone = "btn_bg_gray";
	
	protected const string nameGot = "dlg_check_bg";
	
	protected const string nameDone = "btn_box";
	
	public void Init(AchievementParam ach)
	{
		achParam = ach;
	}
	
	public void AddAward(LabelInGroup pre, int count)
	{
			
		LabelInGroup award = KMTools.AddChild<LabelInGroup>(tblAwards.gameObject,pre);
		award.labTarget.text = "+" + count;
		
			
		tblAwards.repositionNow = true;
	}
	
	public void ChangeDesc(string desc)
	{
		labDesc.text = desc;
		// Adds or reuses a UILocalize keyed by the achievement index so the description follows
		// the localization key.
		UILocalize local = labDesc.GetComponent<UILocalize>();
		if(local == null)
			local = labDesc.gameObject.AddComponent<UILocalize>();
		local.key = "AchDesc" + achParam.index;
	}
	
	public void RefreshButton(int isDone,int isGet)
	{
		if(isDone!=0)
		{
			if(isGet!=0)
			{
				btnGetAward.collider.enabled = false;
				btnGetAward.labTarget.text = Localization.instance.Get("got");
				spr.spriteName = nameGot;
			}
			else
			{
				btnGetAward.collider.enabled = true;
				btnGetAward.labTarget.text = Localization.instance.Get("get");
				spr.spriteName = nameDone;
			}
		}
		else
		{
			btnGetAward.labTarget.text = Localization.instance.Get("undone");
			btnGetAward.collider.enabled = false;
			spr.spriteName = nameDontDone;
		}
	}

	public void BtnGet()
	{
		// Only non-zero rewards are granted.
		if(achParam.gold != 0|| achParam.copper != 0)
		{
			GM.IncomeCash(achParam.copper,achParam.gold);
		}
		if(achParam.EXP!=0)
		{
			GM.ObtainEXP(achParam.EXP);
		}
		AchievementCtrl.GotEvent(achParam.index);
		RefreshButton(1,1);
		
		GM.SavePlayerData();
		
		KMTapjoy.instance.NewTapjoyEvent("achievement");
	}
}
