/*
 * Publishes the instance whose Awake ran last through the static go field.
 */
using UnityEngine;

public class _Level_5_1 : _Level_Base {
	public static _Level_5_1 go;
	void Awake(){
		go = this;
	}
}
