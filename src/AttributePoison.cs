/*
 * Lowers the target's ATK and DEF by fixed amounts while it lasts and adds them back in
 * RemoveState.
 */
using UnityEngine;

/// <summary>
/// 属性――中毒
/// </summary>
public class AttributePoison:Attribute {
	
	int decreaseDEF;
	int decreaseATK;
		
	public void Init(float lifeTime, int def,int atk)
	{
		if(target!=null)
		{
			this.lifeTime = lifeTime;
			decreaseDEF = def;
			decreaseATK = atk;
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
		return AttributeType.Poison;
	}
	
	public override void RemoveState()
	{
		target.baseStat.ATK += decreaseATK;
		target.baseStat.DEF += decreaseDEF;
		base.RemoveState();
	}
	
	public override void UnderAttack()
	{
		target.baseStat.ATK -= decreaseATK;
		target.baseStat.DEF -= decreaseDEF;
		AddStateEffect(-1);
	}
	/// <summary>
	/// The old reduction is removed before the larger amounts are applied, so only one reduction is
	/// in force: ATK 20 with decreaseATK 3 reads 17, and appending 5 gives 20 and then 15.
	/// </summary>
	public void Append(float lifeTime, int def, int atk)
	{
		target.baseStat.ATK += decreaseATK;
		target.baseStat.DEF += decreaseDEF;
		if(decreaseATK<atk)
			decreaseATK = atk;
		if(decreaseDEF<def)
			decreaseDEF = def;
		if(this.lifeTime<lifeTime)
			this.lifeTime = lifeTime;
		target.baseStat.ATK -= decreaseATK;
		target.baseStat.DEF -= decreaseDEF;
	}
}
