/*
 * Each frame casts a ray along the object's forward axis against the ground mask, up to the main
 * camera's far clip distance, and stores the hit point.
 */
using UnityEngine;

public class CameraRay : MonoBehaviour {

	public Vector3 hitPos;
	protected float cameraFar;
	
	protected Ray ray;
	protected RaycastHit hit;
	
	private void OnDrawGizmosSelected(){
		Gizmos.color = Color.red;
		Vector3 dir = transform.TransformDirection(Vector3.forward) * 100;
		Gizmos.DrawRay(transform.position,dir);
	}

	private void Start () {
		cameraFar = Camera.main.farClipPlane;
	}
	
	private void Update () {
		ray = new Ray(transform.position, transform.TransformDirection(Vector3.forward));
		
		if (Physics.Raycast(ray, out hit, cameraFar, LayerMaskCtrl.groundLM)){
			// Keeps its previous value when the ray misses.
			hitPos = hit.point;
		}
		
	}
}
