/*
 * Loot-collecting tower that neither turns nor targets enemies. Every 15th frame it sends
 * LootCollectEvent, passing itself, to every collider on the loot layer within ATKRange of its
 * fire point.
 */
using UnityEngine;

public class Tower0010 : Tower
{
	#region Behaviours
	
	protected override void LookAtTarget(Vector3 pos)
	{
        //do nothing
	}
	
	protected override void Init()
	{
		base.Init();
	}
	
	protected override void Attack(float waitTimeMultiple = 2f)
	{
		Collider[] cols = Physics.OverlapSphere(firePoint.position, stat.ATKRange, LayerMaskCtrl.lootLM);
		foreach(Collider col in cols)
		{
			col.SendMessage("LootCollectEvent",gameObject,SendMessageOptions.DontRequireReceiver);
		}
	}
	
	protected override void UpdateState()
	{
		if(state == CharState.Death)
		{
			Death(2f);
			return;
		}
		if(baseStat.HP <= 0)
		{
			state = CharState.Death;
			return;
		}
		Timing();
		// The rate depends on the frame count, not on time: at 60 fps this gives four sweeps per
		// second.
		if(Time.frameCount%15 == 0)
		{
			Attack();
		}
	}
#endregion
}
