/*
 * Spends experience to raise the character one level, up to a cap of 30, then saves and redraws
 * the character info.
 */
using UnityEngine;

public class BtnUpgradeChar : MonoBehaviour 
{
	public MenuChar ctrl;

	void OnClick()
	{
		var status = GM.getStatChar;
		if (status.level >= 30)
		{
			return;
		}

		if (GM.CanUpgrade(status.needEXP))
		{
			GM.UpgradeChar();
			GM.UpgradeEvent(status.needEXP);
			GM.SavePlayerData();

			ctrl.DisplayCharInfo();
		}
		else
		{
			Debug.Log("经验点不足");
		}
	}
}
