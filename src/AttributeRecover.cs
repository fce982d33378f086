/*
 * Heals the target once by the given amount, shows a green number and removes itself two seconds
 * later.
 */
using UnityEngine;
/// <summary>
/// 属性――治伤
/// </summary>
public class AttributeRecover : Attribute {
	
	public override AttributeType GetAttributeType()
	{
		return AttributeType.Recover;
	}
	public void Init(int hp)
	{
		this.ATK = hp;
		isInit = true;
		UnderAttack();
	}
	
	void Update()
	{
		
	}
	
	public override void UnderAttack()
	{
		if(isInit)
		{
			isInit = false;
			// Clamping between current HP and maxHP keeps a negative amount from lowering HP: HP
			// 8, heal 5, max 10 gives 10.
			target.baseStat.HP = Mathf.Clamp(target.baseStat.HP + ATK,target.baseStat.HP,
				target.baseStat.maxHP);
			target.charHUD.ShowHUDText("+",ATK,Color.green);
			Destroy(this,2);
			AddStateEffect();
		}
	}
}
