/*
 * Drives the character's animations. Each frame it matches playback speed to the target's
 * baseStat.speedScale and reads number keys for test input. SetUpByName gives each clip a wrap
 * mode and a second AnimSetting value, chosen by the first matching name fragment, so checks
 * earlier in the chain win. Keys 1 to 7 send AttackTest with that number to the object's
 * components, which Char handles. Keys 9 and 0 replay list entries 8 and 9 when they exist, and
 * key 8 does nothing.
 */
using UnityEngine;

public class CharAnim : CharAnimation {
	void Update () {
		UpdateState();
		UpdateInput ();
	}
	
	protected override void UpdateState()
	{
        // SetAnimSpeed is called only when the speed changed, not every frame.
        if (target.baseStat.speedScale != speedScale)
        {
            SetAnimSpeed(target.baseStat.speedScale);
        }
	}
    /// <summary>
    /// 设置动画名称确定WrarMode
    /// </summary>
    /// <param name="name"></param>
    protected override void SetUpByName(string name)
    {
        // Empty names are skipped, and names matching no fragment get no setup at all.
        if (name.Length < 1)
            return;
        if(name.Contains("attack0"))
        {
			AnimSetting(name,1,WrapMode.Once);
        }else
        if (name.Contains("dead"))
        {
			AnimSetting(name,2,WrapMode.Once);
        }else
        if (name.Contains("walk"))
        {
			AnimSetting(name,0,WrapMode.Loop);
        }else
        if (name.Contains("run"))
        {
			AnimSetting(name,0,WrapMode.Loop);
        }else
        if (name.Contains("underA"))
        {
			AnimSetting(name,0,WrapMode.Once);
        }else
        if (name.Contains("skill"))
        {
			AnimSetting(name,1,WrapMode.Once);
        }else
        if (name.Contains("idle"))
        {
			AnimSetting(name,0,WrapMode.Loop);
		}else
		if (name.Contains("jump"))
		{
			AnimSetting(name,0,WrapMode.Once);
		}
    }
	private void UpdateInput(){
		if (Input.GetKeyDown(KeyCode.Alpha1))
		{
			SendMessage("AttackTest", 1, SendMessageOptions.DontRequireReceiver);
		}
		else if (Input.GetKeyDown(KeyCode.Alpha2))
		{
			SendMessage("AttackTest", 2, SendMessageOptions.DontRequireReceiver);
		}
		else if (Input.GetKeyDown(KeyCode.Alpha3))
		{
			SendMessage("AttackTest", 3, SendMessageOptions.DontRequireReceiver);
		}
		else if (Input.GetKeyDown(KeyCode.Alpha4))
		{
			SendMessage("AttackTest", 4, SendMessageOptions.DontRequireReceiver);
		}
		else if (Input.GetKeyDown(KeyCode.Alpha5))
		{
			SendMessage("AttackTest", 5, SendMessageOptions.DontRequireReceiver);
		}
		else if (Input.GetKeyDown(KeyCode.Alpha6))
		{
			SendMessage("AttackTest", 6, SendMessageOptions.DontRequireReceiver);
		}
		else if (Input.GetKeyDown(KeyCode.Alpha7))
		{
			SendMessage("AttackTest", 7, SendMessageOptions.DontRequireReceiver);
		}
		else if (Input.GetKeyDown(KeyCode.Alpha8))
		{
		}
		else if (Input.GetKeyDown(KeyCode.Alpha9))
		{
			// The count check guards against short animation lists.
			if (animList.Count > 8)
				RePlaceAnim(animList[8], 0.2F);
		}
		else if (Input.GetKeyDown(KeyCode.Alpha0))
		{
			if (animList.Count > 9)
				RePlaceAnim(animList[9], 0.2F);
		}
	}
}
