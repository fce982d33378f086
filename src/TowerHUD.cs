using UnityEngine;

public class TowerHUD : CharacterHUD 
{
	#region Behaviours
	//init: be defered , wait char init
	public override void InitHUD()
	{
		// Gives up when either the HUD root or the controller is missing.
		if(HUDRoot.go == null || hudCtrl == null)
		{
			print("hud not find");
			Destroy(this);
			return;
		}
		
		if( GetComponent<LifeBody>() != null)
		{
			mChar = GetComponent<LifeBody>();
		}
		
		if(HUDPos != null)
		{
			followChar = hudCtrl.AddFollow();
			followChar.Init(HUDPos);
			followChar.gameObject.name = "hud_"+gameObject.name;
			grid = followChar.grid;
			if(isAddHUD)
			{
				mText = hudCtrl.AddTxtHUD(grid.gameObject).mText;
			}
		}
		else
		{
			Debug.LogError("hudpos is null",gameObject);
		}
		isInit = true;
	}
	
	//show change hp
	protected override void ChangeHP()
	{
	}

	public override void ShowUnderAttackHUD(float atk)
	{
		if(mText == null)
		{
			return;
		}
		// The value is negated, so damage shows red and healing shows green.
		atk = -atk;
		if(atk < 0)
		{
			mText.Add(atk,Color.red,0);
		}
		else
		{
			mText.Add(atk,Color.green,0);
		}
	}
#endregion
}
