/*
 * Death effect that Tower.Death adds. Every frame it spins the object at 720 degrees per second
 * and shrinks it toward zero, reaching zero four seconds after Start.
 */
using UnityEngine;

public class EffectTowerDead : MonoBehaviour
{
    protected float start;

	void Start () 
    {

        start = Time.time;
	}
	
	void Update () 
    {
        Dead();
	}

    protected virtual void Dead()
    {
        this.transform.Rotate(Vector3.up * Time.deltaTime * 720, Space.World);
        transform.localScale = Vector3.Lerp(transform.localScale, Vector3.zero, (Time.time - start) / 4);
    }
}
