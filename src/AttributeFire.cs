/*
 * Burns the target for ATK damage through HighUnderAttack every frequency seconds, starting one
 * interval after Init, with a fire effect shown for the whole lifetime.
 */
using UnityEngine;
/// <summary>
/// 属性――火
/// </summary>
public class AttributeFire:Attribute {
	
	protected float frequency = 2;
	public override AttributeType GetAttributeType()
	{
		return AttributeType.Fire;
	}
	
	public void Init(float lifeTime ,int ATK,float frequency)
	{
		if(target!=null)
		{
			this.lifeTime = lifeTime;
			this.ATK = ATK;
			this.frequency = frequency;
			isInit = true;
			InvokeRepeating("UnderAttack",frequency,frequency);
			AddStateEffect(lifeTime);
		}
		else
		{
			Destroy(this);
		}
	}
	
	public override void UnderAttack()
	{
		target.HighUnderAttack(ATK,false);
	}
	
	public void Append(float lifeTime ,int ATK,float frequency)
	{
		if( this.ATK  < ATK)
		{
			this.ATK = ATK ;
		}
		// Only a shorter period restarts the repeat; ATK and lifeTime keep the larger of old and
		// new.
		if( this.frequency  > frequency)
		{
			this.frequency = frequency;
			CancelInvoke("UnderAttack");
			InvokeRepeating("UnderAttack",frequency,frequency);
		}
		if( this.lifeTime  < lifeTime)
		{
			this.lifeTime = lifeTime ;
		}
	}
}
