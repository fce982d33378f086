/*
 * Drives a character's legacy Animation component. On Awake each clip gets a layer and wrap mode
 * chosen from words in its name, and the play methods choose whether a new clip stops the current
 * one, crossfades over it or waits. currentName and replaceName track the clip last started, and
 * UpdateState makes clip speed follow the owning LifeBody's speedScale.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Char animation.
/// </summary>
public class CharAnimation : MonoBehaviour {

	protected string replaceName="idle";
	protected LifeBody mBody;
	/// <summary>
	/// The owning LifeBody is looked up among the parents on first use and then cached.
	/// </summary>
	protected LifeBody target{
		get{
			if(mBody == null)
				mBody = KMTools.FindInParents<LifeBody>(gameObject);
			return mBody;
		}
	}
	public string currentName="idle";
	protected float speedScale=1;
	protected List<string> animList = new List<string>();
	
	void Awake()
	{
		InitAnim();
	}

	/// <summary>
	/// Checks run in order and the first match wins, so a clip named run_attack0 goes to layer 4 as
	/// a one-shot. Layers 1 and 4 are synced again after each clip.
	/// </summary>
	protected virtual void SetUpByName(string name)
	{
		if(name.Length<1)
			return ;
		if(name.Contains("attack0"))
		{
			AnimSetting(name , 4, WrapMode.Once);
		}
		else if(name.Contains("dead")){
			AnimSetting(name , 5, WrapMode.Once);
		}
		else if(name.Contains("walk"))
		{
			AnimSetting(name , 1);
		}
		else if(name.Contains("run"))
		{
			AnimSetting(name , 1);
		}
		else if(name.Contains("underA"))
		{
			AnimSetting(name , 3, WrapMode.Once);
		}
		else if(name.Contains("skill"))
		{
			AnimSetting(name , 4, WrapMode.Once);
		}
		else if(name.Contains("idle"))
		{
			AnimSetting(name , 0);
		}
		else if(name.Contains("jump"))
		{
			AnimSetting(name , 2);
		}
		animation.SyncLayer(1);
		animation.SyncLayer(4);
	}
	
	protected void AnimSetting(string clipName , int layer ,WrapMode wm = WrapMode.Loop)
	{
		AnimationState anims = animation[clipName];
			anims.layer = layer;
			anims.wrapMode = wm;
	}
	
	protected void InitAnim()
	{
		if(animation==null)
			return;
		animation.wrapMode =WrapMode.Loop;
		foreach(AnimationState ac in animation)
		{
			if(ac!=null)
			{
				animation.Sample();
				SetUpByName(ac.name);
				animList.Add(ac.name);
			}
		}
	}

	protected void SetAnimSpeed(float speed)
	{
		foreach(AnimationState state in animation)
		{
			if(state!=null)
			{
				state.speed = speed;
			}
		}
		// The dead clip keeps normal speed whatever the scale, so a character at speed 0 still
		// plays its death.
		animation["dead"].speed = 1;
		speedScale = speed;
	}
	
	protected virtual void UpdateState()
	{
		if(target.baseStat.speedScale!=speedScale)
		{
			SetAnimSpeed(target.baseStat.speedScale);
		}
	}
	
	/// <summary>
	/// Order of choice: the same clip restarts only if nothing is playing; a clip on a higher
	/// layer, or any clip while the current one loops, stops the current one and plays at once;
	/// otherwise a one-shot is cut by an equal or lower layer and the new clip crossfades over 0.2
	/// s. Example: walk (layer 1, looping) to attack01 (layer 4) stops walk.
	/// </summary>
	public void DefaultPlay(string replace)
	{
		replaceName = replace;
		if(replaceName == currentName)
		{
		  	Play(currentName);
		}
		else 
		if(animation[currentName].layer < animation[replaceName].layer)
		{
			PlayAfterStop(replaceName);
		}
		else 
		if(animation[currentName].wrapMode == WrapMode.Loop)
		{
			PlayAfterStop(replaceName);
		}
		else{
			RePlaceAnim(replaceName,0.2f);
		}
	
	}
	
	public void CompelPlay(string replace)
	{
		replaceName = replace;
		if(replaceName == currentName)
		{
		  	Play(currentName);
		}
		else {
			PlayAfterStop(replaceName);
		}
	}
	
	public void Play(string name)
	{
		// Does nothing while any clip is playing.
		if(animation.isPlaying)
			return ;
		animation.Play(name);
		currentName = name;
		replaceName = name;
	}
	
	public void RePlaceAnim(string name, float fadeLength = 0.2f)
	{
		animation.CrossFade(name,fadeLength);
		currentName = name;
		replaceName = name;
	}
	
	public AnimationState ATKAnim(string name, float fadeLength = 0.2f)
	{
		animation.CrossFade(name,fadeLength);
		currentName = name;
		replaceName = name;
		return animation[name];
	}

	public void PlayAfterStop(string name)
	{
		replaceName = name;
		if(animation.isPlaying)
			animation.Stop(currentName);
		animation.Play(name);
		currentName = name;
	}
	
	public void PlayDeadAnim()
	{
		animation.Stop();
		
		// The death clip plays once instead of looping.
		animation.wrapMode = WrapMode.Once;
		animation.Play("dead");
		this.enabled = false ;
	}
}
