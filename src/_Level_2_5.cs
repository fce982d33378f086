/*
 * Publishes the instance whose Awake ran last through the static go field.
 */
using UnityEngine;

public class _Level_2_5 : _Level_Base {
	public static _Level_2_5 go;
	void Awake(){
		go = this;
	}
}
