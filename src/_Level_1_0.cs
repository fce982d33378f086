/*
 * Level component that publishes its most recently awoken instance through the static go field.
 */
using UnityEngine;

public class _Level_1_0 : _Level_Base {
	public static _Level_1_0 go;
	
	private void Awake()
	{
		go = this;
	}
}
