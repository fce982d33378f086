/*
 * On Start, sets the named legacy Animation clip to loop and plays it; disables itself when there
 * is no Animation.
 */
using UnityEngine;

public class LoopPlayAnimation : MonoBehaviour {

	public string nameAnim = "idle";

	void Start ()
	{

		if(animation == null) {
			enabled = false;
			return;
		}
		animation[nameAnim].wrapMode = WrapMode.Loop; // 循环播放
		animation.Play(nameAnim); // 播放!
	}

}
