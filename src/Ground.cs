/*
 * Builds the play-area bounds at Awake: a 10 by 10 ground collider, four wall colliders on layer
 * 16 around it, and two corner markers.
 */
using UnityEngine;

public class Ground : MonoBehaviour {
	
	private GameObject topCol;
	private GameObject downCol;
	private GameObject leftCol;
	private GameObject rightCol;
	
	[System.NonSerialized]
	public Transform topAndLeft;
	[System.NonSerialized]
	public Transform buttomAndRight;
	
	private void Awake () {
		Init();
	}

	
	private void Init(){
		// All offsets below are local, so a nonzero local position shifts everything; only a
		// warning is logged.
		if(transform.localPosition != Vector3.zero){
			Debug.LogWarning("the localPosition need to Vector3.zero!!!!!",gameObject);
		}
		
		BoxCollider bc = GetComponent<BoxCollider>();
		bc.size = new Vector3(10,0,10);
		
		topCol = KMTools.AddGameObj(gameObject,false);
		downCol = KMTools.AddGameObj(gameObject,false);
		leftCol = KMTools.AddGameObj(gameObject,false);
		rightCol = KMTools.AddGameObj(gameObject,false);
		topCol.name = "colTop";
		downCol.name = "colDown";
		leftCol.name = "colLeft";
		rightCol.name = "colRight";
		// Each wall's default unit box collider scales with its object to 10 by 10 by 1 or 1 by 10
		// by 10; centred 5.5 out, its inner face sits at 5, the area's edge.
		topCol.AddComponent<BoxCollider>().transform.localScale = new Vector3(10,10,1);
		downCol.AddComponent<BoxCollider>().transform.localScale = new Vector3(10,10,1);
		leftCol.AddComponent<BoxCollider>().transform.localScale = new Vector3(1,10,10);
		rightCol.AddComponent<BoxCollider>().transform.localScale = new Vector3(1,10,10);
		
		topCol.layer = 16;
		downCol.layer = 16;
		leftCol.layer = 16;
		rightCol.layer = 16;
		
		topCol.transform.localPosition = new Vector3(0,0,5.5f);
		downCol.transform.localPosition = new Vector3(0,0,-5.5f);
		leftCol.transform.localPosition = new Vector3(-5.5f,0,0);
		rightCol.transform.localPosition = new Vector3(5.5f,0,0);
		
		topAndLeft = KMTools.AddGameObj(gameObject,false).transform;
		buttomAndRight = KMTools.AddGameObj(gameObject,false).transform;
		topAndLeft.name = "rangeTop";
		buttomAndRight.name = "rangeButtom";

		// Opposite corners of the unscaled area in local space; their world positions follow the
		// Ground transform's scale.
		topAndLeft.localPosition = new Vector3(-5,0,5);
		buttomAndRight.localPosition = new Vector3(5,0,-5f);
		
		// Reads back the 10 by 10 size set above and widens it to 110 by 110, keeping height 0.
		Vector3 size = GetComponent<BoxCollider>().size;
		
		size.x += 100;
		size.z += 100;
		
		GetComponent<BoxCollider>().size = size;
	}
	
	/// <summary>
	/// Draws the 10-unit base area scaled by localScale, not the widened collider.
	/// </summary>
	private void OnDrawGizmos(){
		float x = transform.localScale.x*10;
		float z = transform.localScale.z*10;
		
		
		Gizmos.color = Color.yellow;
		Gizmos.DrawWireCube(transform.position,new Vector3(x,1,z));
	}
}
