/*
 * Turns the target against its own side for lifeTime seconds: Init adds the enemy layer mask to
 * its targetLM and shows an untimed effect, and RemoveState aims it back at the player's character
 * and removes that mask.
 */
using UnityEngine;
/// <summary>
/// 属性――混乱
/// </summary>
public class AttributeChaos:Attribute
{
	public override AttributeType GetAttributeType()
	{
		return AttributeType.Chaos;
	}
	
	public override void UnderAttack()
	{
		target.targetLM += LayerMaskCtrl.enemyLM;
	}
	
	public override void RemoveState()
	{
		target.SetAttackTarget( GameCtrl.self.character);
		target.targetLM -= LayerMaskCtrl.enemyLM;
		base.RemoveState();
	}
	
	public void Init(float lifeTime)
	{
		if(target!=null)
		{
			this.lifeTime = lifeTime;
			UnderAttack();
			AddStateEffect(0);
			isInit = true;
		}
		else
		{
			Destroy(this);
		}

	}
	
	public void Append(float lifeTime)
	{
		// A shorter duration leaves the current one unchanged.
		if(this.lifeTime<lifeTime)
			this.lifeTime = lifeTime;
	}
	
	protected override void AddStateEffect(float time=2)
	{
		if(stateEffect!=null)
			return;
		stateEffect = AttributeAssets.self.AddStateEffect(gameObject,GetAttributeType());
		Vector3 pos = transform.position;
		// The effect sits at the height of the HUDPos child, so the target needs a child of that
		// name.
		pos.y = transform.Find("HUDPos").position.y;
		stateEffect.transform.position = pos;
		if(time>0)
			Destroy(stateEffect,time);
	}
}
