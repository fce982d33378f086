/*
 * Consumable item; Init points the shared stat field at gStat before the base sprite setup.
 */
using UnityEngine;

public class Goods : Props {
	public StatGoods gStat = new StatGoods();

	public override PropsType PType () {
		return PropsType.Consumable;
	}

	public override void Init () {
		stat = gStat;
		base.Init();
	}

}
