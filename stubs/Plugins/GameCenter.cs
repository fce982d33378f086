// Stand-in for Game Center (GameCenterManager). No player is signed in; calls are recorded and logged.
using System.Collections.Generic;
using UnityEngine;

public class GameCenterManager
{
	static GameCenterManager mInstance;
	public static GameCenterManager Instance { get { return mInstance ?? (mInstance = new GameCenterManager()); } }

	public bool signedIn; // tests may sign a player in; nothing else does
	public readonly List<string> reports = new List<string>();

	public void ReportAchievement(string id, float percent)
	{
		Record("ReportAchievement " + id + " " + percent.ToString(System.Globalization.CultureInfo.InvariantCulture));
	}

	// The banner shows only for a signed-in player.
	public bool ShowDefaultAchievementCompletionBanner(string id)
	{
		Record("ShowDefaultAchievementCompletionBanner " + id);
		return signedIn;
	}

	public void ShowAchievements() { Record("ShowAchievements"); }

	void Record(string call)
	{
		reports.Add(call);
		Debug.Log("GameCenter: " + call + (signedIn ? "" : " (no player signed in)"));
	}
}
