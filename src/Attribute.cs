/*
 * Abstract base for timed status effects on a LifeBody. Once a subclass sets isInit, Update counts
 * lifeTime down by frame time. When lifeTime reaches zero, RemoveState destroys the effect visual
 * and the component itself. The visual comes from AttributeAssets, chosen by the subclass's
 * GetAttributeType.
 */
using UnityEngine;

public abstract class Attribute : MonoBehaviour {

	protected int ATK = 1;
	private LifeBody mBody;

	public LifeBody target{
		get{ 
			if(mBody != null)
				return mBody;
			mBody = GetComponent<LifeBody>();
			return mBody;
		}
	}
    protected bool isInit = false;
    protected GameObject stateEffect;
	protected float lifeTime = 10F;
	public abstract AttributeType GetAttributeType();

    public virtual void RemoveState()
    {
		//最终状态下移除状态标签，移除当前脚本
        if(stateEffect != null)
        {
            Destroy(stateEffect);
        }
        Destroy(this);
    }
	protected virtual void CalcTime(){
		lifeTime -= Time.deltaTime;
	}
	void Update(){
		if(isInit)
		{
			CalcTime();
		}
		if(lifeTime <= 0)
		{
			RemoveState();
		}
	}
	/// <summary>
	/// 敌人攻击针对效果类型【类型】
	/// </summary>
	public abstract void UnderAttack();
	/// <summary>
	/// Adds the state effect.
	/// </summary>
	/// <param name="time">Time.</param>
	protected virtual void AddStateEffect(float time = 2F)
	{
		// Only one visual exists at a time. A repeat call while one is alive does nothing, and its
		// time argument is ignored.
		if (stateEffect != null) {

				return;
		}
		stateEffect = AttributeAssets.self.AddStateEffect(gameObject, GetAttributeType());
		Vector3 pos = transform.position;
		// This places the effect at half the height of the child named HUDPos, so that child is
		// required.
		pos.y =  transform.Find("HUDPos").position.y / 2;
		stateEffect.transform.position = pos;

		// A time of zero or less keeps the visual until RemoveState destroys it.
		if(time > 0)
		{
			Destroy(stateEffect, time);
		}
	}
}
