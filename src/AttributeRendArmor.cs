/*
 * Divides the target's DEF by difference while it lasts and restores the saved value in
 * RemoveState.
 */
using UnityEngine;

/// <summary>
/// 属性――降低防御力
/// </summary>
public class AttributeRendArmor:Attribute {
	
	protected int difference = 1;
	
	protected int previousDEF;
	
	public void Init(float lifeTime , int difference)
	{
		if(target!=null)
		{
			this.lifeTime = lifeTime;
			this.difference = difference;
			isInit = true;
			UnderAttack();
		}
		else
		{
			Destroy(this);
		}
	}
	
	public override AttributeType GetAttributeType()
	{
		return AttributeType.RendArmor;
	}
	
	public override void UnderAttack()
	{
		previousDEF = target.baseStat.DEF;
		// Integer division truncates, so DEF 25 with difference 2 becomes 12; difference must not
		// be zero.
		target.baseStat.DEF /= difference;
	}
	
	public override void RemoveState()
	{
		target.baseStat.DEF = previousDEF;
		base.RemoveState();
	}
	
	public void Append(float lifeTime)
	{
		// The lifetime is set outright, even when the new one is shorter.
		this.lifeTime = lifeTime;
	}
}
