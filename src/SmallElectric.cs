/*
 * A single spark that flies forward at moveSpeed once Init runs and removes itself after lifeTime
 * seconds. It takes ATK from the HP of any LifeBody on layer 12 that it touches and is destroyed
 * when it leaves a collider on layer 16.
 */
using UnityEngine;

public class SmallElectric:MonoBehaviour {
	
	int ATK;
	float moveSpeed ;
	bool isInit=false;
	public void Init(int atk , float moveSpeed ,float lifeTime)
	{
		ATK = atk;
		this.moveSpeed= moveSpeed;
		isInit = true;
		Destroy(gameObject,lifeTime);
	}
	
	void Update () {
		if(isInit)
		{
			UpdateMove();
		}
	}
	
	void UpdateMove()
	{
		transform.position += transform.forward * Time.deltaTime * moveSpeed  ;
	}
	
	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.layer == 16 )
		{
			Destroy(gameObject);
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.layer == 12)
		{
			LifeBody target = other.GetComponent<LifeBody>();
			if(target == null)
				return ;
			// HP is lowered without reference to DEF, and the text appears only when the target
			// has a CharacterHUD.
			target.baseStat.HP -= ATK ;
			CharacterHUD hud = target.transform.GetComponent<CharacterHUD>();
			if(hud == null)
				return ;
			hud.ShowHUDText("electric",ATK,Color.white);
		}
	}
}
