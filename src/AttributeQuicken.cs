/*
 * Adds quickenValue to the target's speedScale while it lasts, with a negative value slowing it,
 * and subtracts it again in RemoveState.
 */
using UnityEngine;
/// <summary>
/// 属性――加速减速
/// </summary>
public class AttributeQuicken:Attribute {
	
	protected float quickenValue;
	
	public override AttributeType GetAttributeType()
	{
		return AttributeType.Quicken;
	}
	
	public void Init(float lifeTime,float quickenValue)
	{
		if(target!=null)
		{
			// Values below -1 or above 5 are rejected and the component removes itself.
			if(quickenValue<-1||quickenValue>5)
			{
				Destroy(this);
				return ;
			}
			this.lifeTime = lifeTime;
			this.quickenValue = quickenValue ;
			UnderAttack();
			isInit = true;
		}
		else
		{
			Destroy(this);
		}
	}
	
	public override void UnderAttack()
	{
		target.baseStat.speedScale += quickenValue;
		AddStateEffect(lifeTime);
	}
	
	public override void RemoveState()
	{
		target.baseStat.speedScale -= quickenValue;
		base.RemoveState();
	}
	
	public void Append(float lifeTime,float quicken)
	{
		// The old boost comes off before the larger one is applied: 1.5 from a 0.5 boost, appended
		// with 1, becomes 1 and then 2.
		target.baseStat.speedScale -= quickenValue;
		if(this.lifeTime<lifeTime)
			this.lifeTime = lifeTime;
		if(quickenValue<quicken)
			quickenValue = quicken;
		UnderAttack();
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
