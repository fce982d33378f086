/*
 * Keeps an enemy's animation speed matched to its speedScale every frame and gives each clip a
 * layer and wrap mode chosen by name.
 */
using UnityEngine;

public class EnemyAnim : CharAnimation
{
		#region fields

		protected Enemy mEnemy;
		#endregion

		protected Enemy enemy {
				get {
						if (mEnemy == null) {
								mEnemy = GetComponent<Enemy> ();
						}
						return mEnemy;
				}
		}

		#region MonoBehaviour

		private void Update ()
		{
				UpdateState ();
		}

		#endregion

		#region Method

		protected override void UpdateState ()
		{
			if (target.baseStat.speedScale != speedScale)
			{
				SetAnimSpeed(target.baseStat.speedScale);
			}
		}		
		
		protected override void SetUpByName (string name)
		{
				if (name.Length < 1) {
						return;
				}
				// The first matching substring wins: attacks and hit reactions play once on layer
				// 1, death once on layer 2, walk and idle loop on layer 0; other names are left
				// unchanged.
				if (name.Contains ("attack0")) {
						AnimSetting (name, 1, WrapMode.Once);
				} else if (name.Contains ("dead")) {
						AnimSetting (name, 2, WrapMode.Once);
				} else if (name.Contains ("walk")) {
						AnimSetting (name, 0, WrapMode.Loop);
				} else if (name.Contains ("underA")) {
						AnimSetting (name, 1, WrapMode.Once);
				} else if (name.Contains ("idle")) {
						AnimSetting (name, 0, WrapMode.Loop);
				}
		}

		#endregion

}
