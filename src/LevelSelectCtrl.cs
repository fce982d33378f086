/*
 * Remembers the level button clicked last and clears it every time the object is enabled. BtnLevel
 * stores the button, plays the tween, shows the level number and starts the level's plot.
 */
using UnityEngine;

public class LevelSelectCtrl : MonoBehaviour
{
	[System.NonSerialized]
	public BtnLevelSelect level;

	public static LevelSelectCtrl self;
	
	public GameObject panelDifficulty;

	public UILabel txtLevel;

	public UIButtonTween tweenEvent;

	// Use this for initialization
	void Awake () 
	{
		self = this;
	}
	
	void OnEnable()
	{
		level = null;
	}

	public void BtnLevel(BtnLevelSelect s)
	{
		level = s;
		tweenEvent.Play(true);

		// Keeps the text after the last lowercase l plus one character, so InitLevel_1_1 gives
		// 1_1, shown as 1-1.
		string param = s.levelName.Substring(s.levelName.LastIndexOf("l")+2);
		txtLevel.text = System.Text.RegularExpressions.Regex.Replace(param, "_", "-");

		PlotCtrl.self.ShowPlot(s);
	}
}
