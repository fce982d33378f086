/*
 * Moves a swing effect forward at speed units per second and destroys it after 0.2 seconds.
 */
using UnityEngine;

public class WeaponArc : MonoBehaviour {
	public float speed=5f;

	// Use this for initialization
	void Start () {
		Destroy(gameObject,0.2f);
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.forward*Time.deltaTime*speed);
	}
}
