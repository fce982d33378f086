/*
 * Drives one level button on the map. A click hands the button to LevelSelectCtrl and marks the
 * menu as popping up. Unlock and Lock switch the button's collider, icon and star sprite on or
 * off, using the saved score for each difficulty. The component also runs in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class BtnLevelSelect : MonoBehaviour
{
	/// <summary>
	/// Calls GetComponent on every access; the result is not cached.
	/// </summary>
	public Plot plot
	{
		get
		{
			return GetComponent<Plot>();
		}
	}

	public UISprite sprite;
	public UISprite starsSpr;

	public StatLevel stat
	{
		get
		{
			return GM.GetStatLevel(levelName);
		}
	}
	/// <summary>
	/// True only after Unlock finds nonzero scores for Easy, Normal and Hard; Lock and every Unlock
	/// reset it first.
	/// </summary>
	protected bool isDoneHard = false;
	public bool IsDoneHard
	{
		get
		{
			return isDoneHard;
		}
	}
	protected const string star1 = "map_star_1";
	protected const string star2 = "map_star_2";
	protected const string star3 = "map_star_3";
	
	void Start()
	{
		if (sprite == null)
		{
			sprite = GetComponentInChildren<UISprite>();	
		}
	}
	
	public string sceneName = "GameScene01";
	public string levelName = "InitLevel_1_1";
	
	void OnClick()
	{
		LevelSelectCtrl.self.BtnLevel(this);

		MenuCtrl.self.isPopuping = true;
	}
	
	public void Unlock()
	{
		isDoneHard = false;
		collider.enabled = true;
		sprite.enabled = true;
		// The star count comes from nested checks: an Easy score alone gives one star, Easy plus
		// Normal gives two, and all three give three. With no Easy score the stars are hidden,
		// whatever the other difficulties hold.
		int score = GM.GetLevelScore(levelName,Difficulty.Easy.ToString());
		if(score!=0)
		{
			starsSpr.enabled = true;
			int scoreNor = GM.GetLevelScore(levelName,Difficulty.Normal.ToString());
			if(scoreNor!=0)
			{
				int scoreHard = GM.GetLevelScore(levelName,Difficulty.Hard.ToString());
				if(scoreHard!=0)
				{
					starsSpr.spriteName = star3;
					isDoneHard = true;
				}
				else
				{
					starsSpr.spriteName = star2;
				}
			}
			else
			{
				starsSpr.spriteName = star1;
			}
		}
		else
		{
			starsSpr.enabled = false;
		}
	}
	
	public void Lock()
	{
		isDoneHard = false;
		collider.enabled = false;
		sprite.enabled = false;
		starsSpr.enabled = false;
	}
}
