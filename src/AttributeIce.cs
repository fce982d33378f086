/*
 * Slows the target by slowDown while it lasts and may also freeze it for freezeTime seconds each
 * time it is applied. UnderAttack subtracts the slow and rolls the freeze, CalcTime counts
 * freezeTime down each frame and then releases the freeze, and RemoveState gives the slow back.
 */
using UnityEngine;
using TypeExtension;
/// <summary>
/// 属性――冰
/// </summary>
public class AttributeIce:Attribute {
	
	bool isFreezeOver= false;
	float slowDown = 0.1f;
	int freezeOdds = 20;
	float freezeTime = 2;
	
	protected CharState targetState;
	
	public override AttributeType GetAttributeType()
	{
		return AttributeType.Ice;
	}
	
	public void Init(float lifeTime , int freezeOdds,float freezeTime,float slowDown)
	{
		if(target!=null)
		{
			isFreezeOver = false;
			this.lifeTime = lifeTime;
			this.freezeOdds = freezeOdds;
			this.freezeTime = freezeTime;
			this.slowDown = slowDown;
			isInit = true;
			UnderAttack();
		}
		else
		{
			Destroy(this);
		}
	}
	
	public override void UnderAttack()
	{
		target.baseStat.speedScale -= slowDown;
		
		if(target.state!=CharState.Static&&KMTools.OddsByInt(freezeOdds))
		{
			Freeze(freezeTime);
		}
	}

	public override void RemoveState ()
	{
		target.baseStat.speedScale += slowDown ;
		base.RemoveState ();
	}
	
	protected void Freeze(float time)
	{
		isFreezeOver = false;
		targetState = target.state;
		if(target.StaticStateEvent(time))
		{
			// While frozen the speed is zero; RemoveFreeze later sets it to 1 minus slowDown
			// rather than to a saved value.
			target.baseStat.speedScale = 0;
			AddStateEffect();
		}
	}
	
	protected void RemoveFreeze()
	{
		// CalcTime calls this every frame once freezeTime runs out, so the flag makes the release
		// happen once.
		if(isFreezeOver)
			return ;
		isFreezeOver = true;
		target.baseStat.speedScale = 1 - slowDown;
	}
	
	public void Append(float lifeTime, int freezeOdds,float freezeTime,float slowDown)
	{
		// The old slow is added back first so the UnderAttack below leaves one slow in force: 0.9
		// with slowDown 0.1, appended with 0.3, becomes 1.0 and then 0.7.
		target.baseStat.speedScale += this.slowDown;
		// The freeze odds keep the lower of the two values.
		if(this.freezeOdds>freezeOdds)
			this.freezeOdds = freezeOdds;
		if(this.lifeTime<lifeTime)
			this.lifeTime = lifeTime;
		if(target.state!=CharState.Static)
		{
			if(this.freezeTime<freezeTime)
				this.freezeTime = freezeTime;
		}
		if(this.slowDown < slowDown)
			this.slowDown = slowDown;
		UnderAttack();
	}
	
	protected override void CalcTime ()
	{
		if(freezeTime>0)
		{
			freezeTime-=Time.deltaTime;
		}
		else
		{
			RemoveFreeze();
		}
		base.CalcTime ();
	}
	
	protected override void AddStateEffect (float time = 2)
	{
		if(stateEffect!=null)
			return;
		stateEffect = AttributeAssets.self.AddStateEffect(gameObject,GetAttributeType());
		if(time>0)
			Destroy(stateEffect,time);
	}
}
