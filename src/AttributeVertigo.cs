/*
 * Stuns the target: Init asks StaticStateEvent to hold it for lifeTime seconds and, if that
 * succeeds, shows an untimed effect at HUDPos height and crossfades it to idle.
 */
using UnityEngine;
/// <summary>
/// 属性――眩晕
/// </summary>
public class AttributeVertigo:Attribute {
	
	public override AttributeType GetAttributeType()
	{
		return AttributeType.Vertigo;
	}
	
	/// <summary>
	/// Counts lifeTime down without calling the base CalcTime.
	/// </summary>
	protected override void CalcTime()
	{
		lifeTime-=Time.deltaTime;
	}
	
	public void Init(float lifeTime)
	{
		if(target!=null)
		{
			this.lifeTime = lifeTime;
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
		if(target.StaticStateEvent(lifeTime))
		{
			AddStateEffect(0);
			target.charAnim.RePlaceAnim("idle",0.2f);
		}
	}
	
	public override void RemoveState ()
	{
		base.RemoveState ();
	}
	
	/// <summary>
	/// Extending only raises lifeTime; it does not call StaticStateEvent again.
	/// </summary>
	public void Append(float lifeTime)
	{
		if(this.lifeTime<lifeTime)
			this.lifeTime = lifeTime;
	}
	
	protected override void AddStateEffect(float time = 2)
	{
		if(stateEffect!=null)
			return;
		stateEffect = AttributeAssets.self.AddStateEffect(gameObject,GetAttributeType());
		Vector3 pos = transform.position;
		pos.y = transform.Find("HUDPos").position.y;
		stateEffect.transform.position = pos;
		if(time>0)
			Destroy(stateEffect,time);
	}
}
