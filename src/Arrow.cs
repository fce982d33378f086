/*
 * Sets the colour of arrowObj's renderer material; accessing material gives that renderer its own
 * instance.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {

	public GameObject arrowObj;
	
	public void SetColor(Color col){
		arrowObj.renderer.material.color = col;
	}
}
