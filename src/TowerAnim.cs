/*
 * Tower animation setup: it matches playback speed to the owner's speedScale and picks clip
 * settings from the clip's name.
 */
using UnityEngine;

public class TowerAnim : CharAnimation
{
	protected override void UpdateState()
	{
		if(target.baseStat.speedScale != speedScale)
		{
			SetAnimSpeed(target.baseStat.speedScale);
		}
	}
	
	protected override void SetUpByName(string name)
	{
		if(name.Length < 1)
		{
			return;
		}
		
		// Checks run in order, so a name that contains both attack and idle is set up as attack.
		if(name.Contains("attack"))
		{
			AnimSetting(name,1,WrapMode.Once);
		}
		else if(name.Contains("dead"))
		{
			AnimSetting(name,4,WrapMode.Once);
		}
		else if(name.Contains("idle"))
		{
			AnimSetting(name,0,WrapMode.Loop);
		}
	}
}
