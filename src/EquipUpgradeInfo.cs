using UnityEngine;

/// <summary>
/// Holds the two labels of one row in the upgrade stat table: the current value and the value after
/// upgrading.
/// </summary>
public class EquipUpgradeInfo : MonoBehaviour {
	public UILabel labPrevious;
	public UILabel labAfter;
}
