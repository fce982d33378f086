/*
 * Every time it is enabled, locks or unlocks a difficulty button depending on whether the previous
 * difficulty has a nonzero score.
 */
using UnityEngine;

public class DifficultyLock : MonoBehaviour {
	public BtnDifficultySelect select;
	public BtnDifficultySelect previous;
	void Awake()
	{
		if(select == null)
		{
			select = GetComponent<BtnDifficultySelect>();
		}

	}
	void OnEnable()
	{
		// Skips the check until a level has been chosen in LevelSelectCtrl.
		if (LevelSelectCtrl.self == null || LevelSelectCtrl.self.level == null)
		{
			return;
		}

		if(previous.score == 0)
		{
			select.Lock();
			select.enabled = false;
		}
		else
		{
			select.enabled = true;
			select.UnLock();
		}
	}
}
