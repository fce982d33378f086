/*
 * Exposes its Inspector-set prefab through the static self, assigned in Awake.
 */
using UnityEngine;

public class AssBossATKTip : MonoBehaviour
{
	public GameObject assBossAttackPointPre;
	public static AssBossATKTip self;
	
	void Awake ()
	{
		self = this;
	}
	
}
