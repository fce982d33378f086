/*
 * Holds a level's start, spawn and movement points and its Ground, which Start looks up among
 * children when unassigned. Enemy spawn positions come out at random or in turn.
 */
using UnityEngine;
using System.Collections.Generic;


[ExecuteInEditMode]
public class _Level_Base : MonoBehaviour {
	protected int order;
	
	public Transform charStartPos;
	public List<Transform> enemyCreatePos;
	public Transform[] NPCMovePos;
	
	public Ground ground;
	
	void Start(){
		if(ground == null){
			ground = transform.GetComponentInChildren<Ground>();
		}
		
		if(ground == null){
			Debug.LogError("the ground is null");
		}
	}
	
	public Vector3 RandomPos(){
		return enemyCreatePos[Random.Range(0, enemyCreatePos.Count)].position;
	}
	
	/// <summary>
	/// Walks enemyCreatePos in turn and wraps to the start: with three entries, successive calls
	/// use 0, 1, 2, 0.
	/// </summary>
	public Vector3 OrderPos(){
		Vector3 pos = enemyCreatePos[order].position;
		order = order + 1;
		if(order >= enemyCreatePos.Count){
			order = 0;
		}
		return pos;
	}
}
