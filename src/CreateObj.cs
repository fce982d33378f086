/*
 * Grows its object from zero to full scale, then removes this component after two seconds.
 */
using UnityEngine;

public class CreateObj : MonoBehaviour {
	
	protected float startTime =0;
	
	void Start () {
		Init();
	}
	
	void Update () {
		Effect();
	}
	
	protected virtual void Init()
	{
		transform.localScale = Vector3.zero;
	}
	
	protected virtual void Effect()
	{
		startTime += Time.deltaTime;
		// The factor startTime/2 reaches 1 at two seconds, so scale ends exactly at Vector3.one.
		transform.localScale = Vector3.Lerp(transform.localScale,Vector3.one,startTime/2);
		if(startTime/2>1)
			Destroy(this);
	}
}
