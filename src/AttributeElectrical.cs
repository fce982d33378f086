/*
 * Sends bursts of small sparks out of the target while the effect lasts. Each UnderAttack spawns
 * the electricity effect and starts every SmallElectric inside it with a quarter of ATK, the given
 * move speed and a five-second life. Init schedules the repeat, and Append can raise ATK, shorten
 * the interval or extend the life of a running effect.
 */
using UnityEngine;
/// <summary>
/// 属性――电击
/// </summary>
public class AttributeElectrical:Attribute {
	
	float moveSpeed ;
	float createInterval; 
	
	public void Init(float lifeTime ,int ATK,float createInterval,float moveSpeed)
	{
		if(target!=null)
		{
			this.lifeTime = lifeTime;
			this.ATK = ATK;
			this.moveSpeed = moveSpeed;
			this.createInterval = createInterval;
			isInit = true;
			// The first spark burst fires at once; later bursts repeat every createInterval seconds.
			InvokeRepeating("UnderAttack",createInterval,createInterval);
			UnderAttack();
		}
		else
		{
			Destroy(this);
		}
	}
	
	public override AttributeType GetAttributeType()
	{
		return AttributeType.Electricity;
	}
	
	public override void UnderAttack()
	{
		SmallElectric[] electrics=AttributeAssets.self.AddStateEffect(gameObject,GetAttributeType()).GetComponentsInChildren<SmallElectric>();
		for(int i=0;i<electrics.Length;i++)
		{
			// Integer division: ATK 10 gives each spark 2 damage, and ATK 3 gives 0.
			electrics[i].Init(ATK/4 , moveSpeed, 5);
		}
	}
	
	public override void RemoveState ()
	{
		base.RemoveState ();
	}
	
	public void Append(float lifeTime ,int ATK ,float createInterval,float moveSpeed)
	{
		if( this.ATK  < ATK)
		{
			this.ATK = ATK ;
		}
		// A shorter interval replaces the schedule, so the next burst comes one new interval from
		// now.
		if( this.createInterval  > createInterval)
		{
			this.createInterval = createInterval ;
			CancelInvoke("UnderAttack");
			InvokeRepeating("UnderAttack",createInterval,createInterval);
		}
		if( this.lifeTime  < lifeTime)
		{
			this.lifeTime = lifeTime ;
		}
	}
	
}
