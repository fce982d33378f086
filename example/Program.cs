// The start: plays the first path as a player would. Arguments: save slot (1-3, default 1),
// level ("1-1"), difficulty (Easy, Normal or Hard). Choose the slot, pick the level and the
// difficulty, go, let the battle run to its end, back to the menu; prints what the screen shows
// and what was saved.
using System;
using System.Linq;
using UnityEngine;
using static Prefabs;

public static class Program
{
	public static int Main(string[] args)
	{
		// The slot is 1-based: slot 2 taps slotButtons[1]. int.Parse throws on text that is not a
		// number.
		int slot = args.Length > 0 ? int.Parse(args[0]) : 1;
		// "1-1" splits into {"1", "1"}, and the two parts are parsed as the two numbers
		// MenuScene.Level takes.
		string[] level = (args.Length > 1 ? args[1] : "1-1").Split('-');
		// ignoreCase is true, so "hard" selects Difficulty.Hard.
		Difficulty difficulty = args.Length > 2 ? (Difficulty)Enum.Parse(typeof(Difficulty), args[2], true) : Difficulty.Easy;

		UnityEngine.Random.seed = 2; // the same run every time
		EngineHost.RegisterScene("Menu", MenuScene.Build);
		EngineHost.RegisterScene(GM.LoadingName, LoadingScene.Build);
		BattleScene.Register();
		EngineHost.LoadScene("Menu");
		// Two frames run before the first tap so that the menu scene is loaded and running.
		EngineHost.Frames(2);

		Say("Tap save slot " + slot);
		Tap(MenuScene.slotButtons[slot - 1].gameObject);
		// The wallet labels may count up over frames, so the printout waits until they match GM's
		// totals.
		CountUp();
		Show();

		BtnLevelSelect lv = MenuScene.Level(int.Parse(level[0]), int.Parse(level[1]));
		// A locked level shows as a disabled collider.
		if (!lv.collider.enabled)
			return Stop("level " + string.Join("-", level) + " is locked");
		Say("Tap level " + lv.levelName);
		Tap(lv.gameObject);
		EngineHost.Frame();
		Console.WriteLine("  difficulty panel: level " + MenuScene.levelSelect.txtLevel.text + ", story: " + Story());
		// No difficulty button is found while the story panel is up, so the story is skipped and a
		// frame runs before the second lookup.
		if (MenuScene.DifficultyButton(difficulty) == null)
		{
			Say("Tap skip story");
			Tap(MenuScene.btnSkipPlot.gameObject);
			EngineHost.Frame();
		}
		BtnDifficultySelect d = MenuScene.DifficultyButton(difficulty);
		if (!d.collider.enabled)
			return Stop(difficulty + " is locked for this level");
		Say("Tap " + difficulty + ", then go");
		Tap(d.gameObject);
		Tap(MenuScene.GoButton().gameObject);

		// Once the loading scene is in, one frame runs so its tip label is filled.
		// GM.currentSceneName, read during loading, names the battle scene to wait for.
		EngineHost.RunUntil(() => Application.loadedLevelName == GM.LoadingName, 5);
		EngineHost.Frame();
		Console.WriteLine("  loading: \"" + LoadingScene.labTip.text + "\"");
		string battle = GM.currentSceneName;
		if (!EngineHost.RunUntil(() => Application.loadedLevelName == battle, 5))
			return Stop("scene " + battle + " did not load");
		Say("Battle " + GM.currentLevelName + " (" + GM.difficulty + ") in " + battle);
		bool back = PlayBattle();
		if (back)
		{
			Say("Back in the menu");
			CountUp();
			Show();
		}
		else
			Stop("no way back to the menu within the frames given");
		Console.WriteLine("Saved: " + GM.currentLevelName + " " + GM.difficulty + " score " + GM.LoadLevelScore()
			+ ", copper " + GM.copperCount + ", gold " + GM.goldCount + ", EXP " + GM.pointCount
			+ ", PlayerPrefs in " + (Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "the temp dir"));
		// The exit code is 0 only when the menu came back and EngineHost recorded no exceptions.
		return back && EngineHost.exceptions.Count == 0 ? 0 : 1;
	}

	// The player in battle: picks the offered towers and starts, taps on through dialogs and tips (once
	// they have been up a frame), taps the nearest enemy while the hero stands idle (he spots only
	// enemies in front of him), and at the end takes the button back to the menu. Plays until back
	// in the menu, or until `until` holds.
	public static bool PlayBattle(Func<bool> until = null, int maxFrames = 20000)
	{
		bool picked = false;
		// held counts the frames a touch stays down: it is set to 3 and cleared when it reaches 0.
		int held = 0;
		// tapped holds the ToMenu buttons, so each of them is tapped at most once.
		var tapped = new System.Collections.Generic.HashSet<string>();
		// A button must be found on two checks in a row before it is tapped. seen holds the ones
		// found on the last check.
		var seen = new System.Collections.Generic.HashSet<string>();
		string[] taps = { "BtnContinueGame", "BtnTutorialContinue", "BtnUnlockContinue", "DisplayDialog", "BtnWinToMenu", "BtnToMenu", "BtnEndToMenu" };
		// The loop ends at maxFrames, on reaching the menu, or when until holds.
		for (int i = 0; i < maxFrames && Application.loadedLevelName != "Menu" && (until == null || !until()); i++)
		{
			EngineHost.Frame();
			if (held > 0 && --held == 0)
				EngineHost.touches.Clear();
			GUIBtnStartBySelectedTower start = UnityEngine.Object.FindObjectOfType<GUIBtnStartBySelectedTower>();
			if (start != null && !picked)
			{
				picked = true;
				// Only the first five tower icons found are tapped.
				foreach (GUIBtnSelectTowerIcon t in UnityEngine.Object.FindObjectsOfType<GUIBtnSelectTowerIcon>().Take(5))
					Tap(t.gameObject);
				Say("Towers picked, tap start");
				Tap(start.gameObject);
				// The start tap ends this frame's work, so the hero logic and button checks wait
				// for the next frame.
				continue;
			}
			Char hero = BattleScene.hero;
			// The hero looks for an enemy every 15th frame, and only when no touch is held.
			if (held == 0 && i % 15 == 0 && hero && hero.state == CharState.Idle && GameCtrl.self.isBattle && !GameCtrl.self.isPause)
			{
				Enemy near = EnemyCtrl.self.enemys.Where(e => e && e.state != CharState.Death)
					.OrderBy(e => Vector3.Distance(e.transform.position, hero.transform.position)).FirstOrDefault();
				if (near != null)
				{
					// The touch is aimed one unit above the enemy's position.
					EngineHost.mousePosition = BattleScene.mainCamera.WorldToScreenPoint(near.transform.position + Vector3.up);
					EngineHost.touches.Add(new Touch { position = EngineHost.mousePosition, phase = TouchPhase.Began });
					held = 3;
				}
			}
			// Buttons are checked only every fifth frame.
			if (i % 5 != 0)
				continue;
			foreach (string name in taps)
			{
				GameObject b = GameObject.Find(name);
				// A button whose collider is disabled counts as absent and loses its place in
				// seen.
				if (b == null || (b.GetComponent<Collider>() != null && !b.GetComponent<Collider>().enabled) || tapped.Contains(name))
				{
					seen.Remove(name);
					continue;
				}
				if (seen.Add(name))
					continue;
				if (name.EndsWith("ToMenu"))
				{
					Say("Battle over after " + Time.time.ToString("0") + " s: tap " + name);
					tapped.Add(name);
				}
				Tap(b);
			}
		}
		EngineHost.touches.Clear();
		// With until given, its value is returned. Otherwise this waits up to 10 more for the
		// menu.
		return until != null ? until() : EngineHost.RunUntil(() => Application.loadedLevelName == "Menu", 10);
	}

	static void CountUp()
	{
		// labGold is not compared, so gold may still differ when this returns.
		EngineHost.RunUntil(() => MenuScene.labCopper.text == GM.copperCount.ToString() && MenuScene.labEXP.text == GM.pointCount.ToString()
			&& MenuScene.guiLabCopper.txt.text == GM.copperCount.ToString(), 120);
	}

	static string Story()
	{
		return string.Join(" | ", MenuScene.plotCtrl.table.GetComponentsInChildren<UIMessage>().Select(m => m.message.text));
	}

	static void Show()
	{
		Console.WriteLine("  screen: copper " + MenuScene.labCopper.text + ", gold " + MenuScene.labGold.text + ", EXP " + MenuScene.labEXP.text
			+ " (top bar counters " + MenuScene.guiLabCopper.txt.text + " / " + MenuScene.guiLabEXP.txt.text + ")");
		// Only panels directly under uiRoot or popups are listed.
		Console.WriteLine("  panels open: " + string.Join(", ", MenuScene.uiRoot.GetComponentsInChildren<Transform>()
			.Where(t => t.name.StartsWith("Panel") && t.parent != null && (t.parent.gameObject == MenuScene.uiRoot || t.parent.gameObject == MenuScene.popups))
			.Select(t => t.name)));
		// Only levels with an enabled collider are listed. Each one's star sprite name is added in
		// parentheses when that sprite is shown.
		Console.WriteLine("  map: " + string.Join(" ", MenuScene.chapters.SelectMany(c => c.smallLevel)
			.Where(l => l.collider.enabled).Select(l => l.name + (l.starsSpr.enabled ? "(" + l.starsSpr.spriteName + ")" : ""))));
		Console.WriteLine("  bag: " + string.Join(" ", GM.bagPropsStrkey.Where(k => !string.IsNullOrEmpty(k)))
			+ "; worn weapon: " + GM.getStrKeyWeapon + "; towers: " + string.Join(" ", GM.unlockTowerStrKey.Where(k => !string.IsNullOrEmpty(k))));
	}

	static void Say(string s)
	{
		Console.WriteLine("== " + s);
	}

	static int Stop(string why)
	{
		Console.WriteLine("Stopped: " + why);
		return 1;
	}
}
