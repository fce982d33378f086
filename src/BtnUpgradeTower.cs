/*
 * Forwards clicks to the BtnUpgradeTower handler of the menu tower camera.
 */
using UnityEngine;

public class BtnUpgradeTower : MonoBehaviour
{
	public MenuTowerCamera ctrl;
	void OnClick()
	{
		ctrl.BtnUpgradeTower();
	}
}
