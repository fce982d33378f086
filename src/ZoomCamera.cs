/*
 * Keeps the camera distance units back along its view direction from the ground point it looks at,
 * easing there each LateUpdate, while a two-finger pinch changes distance.
 */
using UnityEngine;

public class ZoomCamera : MonoBehaviour {
	
	public float distance = 50;
	public int cameraSpeed = 5;
	public int minDistance = 30;
	public int maxDistance = 150;
	public Vector3 groundPos = Vector3.zero;
	
	protected Ray ray;
	protected RaycastHit hit;
	protected float clipFar;
	
	protected bool isTouch;
	
	protected float timeParam;
	protected float distanceByLastTime;
	protected float finalDis;
	protected float disParam;
	

	private void Start () {
		clipFar = camera.farClipPlane;
	}	

	private void LateUpdate () {
		
		TouchEvent();
		
		ray = new Ray(transform.position, transform.forward);
		
		if (Physics.Raycast(ray, out hit, clipFar, LayerMaskCtrl.groundLM)){
			if(hit.collider != null){
				groundPos = hit.point;				
			}
		}
	
		// Lerp by cameraSpeed times deltaTime closes part of the gap per frame, e.g. 5 times 0.02
		// moves a tenth of the way.
		Vector3 targetPos = transform.forward * -distance + groundPos;
		
		transform.position = Vector3.Lerp(transform.position,targetPos,cameraSpeed * Time.deltaTime);
	}

	
	private void TouchEvent(){
		if(Input.touchCount == 2){
			finalDis = Vector2.Distance(Input.GetTouch(0).position,Input.GetTouch(1).position);
			
			if(!isTouch){
				timeParam = Time.time;
				isTouch = true;				
				distanceByLastTime = finalDis;
				
			}else{
				// The pinch baseline resets about every 0.1 seconds, so zoom follows recent finger
				// movement rather than the total since the touch began.
				if(Time.time > timeParam+0.1f) isTouch = false;
			}
			
			disParam = finalDis - distanceByLastTime;
			
			// Applied every frame the spread changes by over 3 pixels: spreading from 50 gives 45,
			// pinching gives 55, then clamped to 30..150.
			if(Mathf.Abs(disParam) > 3){
				
				distance -= Mathf.Sign(disParam)*distance*0.1f;
				distance = Mathf.Clamp(distance,minDistance,maxDistance);
			}
			
		}else{
			isTouch = false;
			
		}
		
	}
	
	private void OnDrawGizmosSelected(){
		Gizmos.color = Color.red;
		Vector3 dir = transform.TransformDirection(Vector3.forward) * 100;
		Gizmos.DrawRay(transform.position,dir);
	}
}
