using UnityEngine;

public class ProjectileCtrl : MonoBehaviour {

	/// <summary>
	/// Shared parent transform for spawned projectiles, set in Awake.
	/// </summary>
	public static Transform self;

	#region MonoBehaviour

	private void Awake() {
		self = transform;
	}

	#endregion
}
