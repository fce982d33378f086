// J3 (the level map, the difficulty choice, through Loading into the level) and J4 (the story
// before a level), from the menu's taps.
using System.Linq;
using UnityEngine;
using Xunit;
using static MenuScene;

public class MapTests : GameTest
{
	// Slot 1's saved scores of level "c_n": Easy, Normal, Hard as given.
	static void Score(string level, params int[] scores)
	{
		// Score always selects slot 1 and casts each index to Difficulty, so scores[0] goes to
		// Easy, scores[1] to Normal and scores[2] to Hard; any difficulty past the last value
		// stays unscored. For example, Score("1_2", 900, 800) saves Easy 900 and Normal 800 for
		// InitLevel_1_2.
		GM.SelectPlayer(1);
		GM.currentLevelName = "InitLevel_" + level;
		for (int d = 0; d < scores.Length; d++)
		{
			GM.difficulty = (Difficulty)d;
			GM.SaveLevelScore(scores[d]);
		}
	}

	static string[] Story()
	{
		// Reads the texts of the plot table's UIMessage children in child order, which are the
		// story lines shown so far.
		return plotCtrl.table.GetComponentsInChildren<UIMessage>().Select(m => m.message.text).ToArray();
	}

	static string[] Lines(string level)
	{
		// Builds the three expected localized lines of a level from the keys "Plot" + level + "_0"
		// to "_2", for example Plot1_1_0.
		return new[] { 0, 1, 2 }.Select(k => Localization.instance.Get("Plot" + level + "_" + k)).ToArray();
	}

	static void Close()
	{
		Tap(panelDifficulty.transform.Find("BtnCloseDifficulty").gameObject);
		Assert.False(panelDifficulty.activeSelf);
	}

	[Fact]
	public void MapShowsStarsAndLocksAndGoLoadsTheLevel()
	{
		// The stars follow the number of scored difficulties: three give map_star_3, two give
		// map_star_2 and one gives map_star_1. Level 1-4 becomes the newest level, open but
		// starless, while 1-5 and chapter 2 stay locked.
		Score("1_1", 900, 800, 700);
		Score("1_2", 900, 800);
		Score("1_3", 900);
		StartMenu(1);
		Assert.Equal(new[] { "map_star_3", "map_star_2", "map_star_1" }, new[] { 1, 2, 3 }.Select(n => Level(1, n).starsSpr.spriteName));
		Assert.True(Level(1, 3).starsSpr.enabled);
		Assert.True(Level(1, 4).collider.enabled && Level(1, 4).sprite.enabled);
		Assert.False(Level(1, 4).starsSpr.enabled);
		Assert.False(Level(1, 5).collider.enabled);
		Assert.False(Level(2, 1).collider.enabled);
		Assert.Equal("InitLevel_1_4", GM.newestLevelOfUnlockLevel);
		Assert.Equal(4, GM.newestLevelIndex);

		// not the newest level: the whole story and the choice at once; each choice needs the easier one scored
		Tap(Level(1, 2));
		Assert.True(panelDifficulty.activeSelf);
		Assert.Equal("1-2", levelSelect.txtLevel.text);
		Assert.Equal(Lines("1_2"), Story());
		// Hard is open on 1-2 because Normal was scored there.
		Assert.True(DifficultyButton(Difficulty.Hard).collider.enabled);
		Close();
		Tap(Level(1, 3));
		Assert.Equal("1-3", levelSelect.txtLevel.text);
		BtnDifficultySelect normal = DifficultyButton(Difficulty.Normal), hard = DifficultyButton(Difficulty.Hard);
		Assert.True(normal.collider.enabled);
		Assert.False(hard.collider.enabled);
		// Level 1-3 has only Easy scored, so Normal opens and Hard stays locked under the lock
		// sprite.
		Assert.Equal("dlg_check_lock", hard.commonSpr.spriteName);

		Tap(normal);
		Assert.Equal(Difficulty.Normal, difficultyCtrl.current);
		// The test captures slot 1's main save (Main1 in SaveTests) before Go, so it can show that
		// the save is rewritten during loading.
		string saved = PlayerPrefs.GetString("kljdhcqevbimeehtr");
		Tap(GoButton());
		Assert.Equal(GM.LoadingName, Application.loadedLevelName);
		// This single frame runs inside the Loading scene, where a tip is drawn from LoadingTip1
		// to LoadingTip7; after that, the game scene is loaded.
		EngineHost.Frame();
		Assert.Contains(LoadingScene.labTip.text, Enumerable.Range(1, 7).Select(i => Localization.instance.Get("LoadingTip" + i)));
		Assert.NotEqual(saved, PlayerPrefs.GetString("kljdhcqevbimeehtr"));
		Assert.Equal("GameScene01", Application.loadedLevelName);
		Assert.Equal("InitLevel_1_3", GM.currentLevelName);
		Assert.Equal(Difficulty.Normal, GM.difficulty);
	}

	[Fact]
	public void StoryPlaysLineByLineOnTheFirstVisitOnly()
	{
		StartMenu(1);
		Tap(Level(1, 1));
		// On the first visit to the newest level, only the first line shows and Go is absent. Each
		// PlotClick tap adds one line, and the tap after the last line sets isReadPlot and brings
		// Go.
		Assert.Equal(Lines("1_1").Take(1), Story());
		Assert.Null(GoButton());
		GameObject next = panelDifficulty.transform.Find("PlotClick").gameObject;
		Tap(next);
		Tap(next);
		Assert.Equal(Lines("1_1"), Story());
		UIMessage npc = plotCtrl.table.GetComponentsInChildren<UIMessage>()[2];
		Assert.Equal(new[] { "avatar_HuMei", "狐媚" }, new[] { npc.charHead.spriteName, npc.charName.text });
		Assert.Null(GoButton());
		Assert.False(GM.isReadPlot);
		Tap(next);
		Assert.NotNull(GoButton());
		Assert.True(GM.isReadPlot);
		Assert.False(plotCtrl.tipObj.activeSelf);
		// Easy alone on a level with no score
		Assert.True(DifficultyButton(Difficulty.Easy).collider.enabled);
		Assert.False(DifficultyButton(Difficulty.Normal).collider.enabled);
		Assert.False(DifficultyButton(Difficulty.Hard).collider.enabled);

		Close();
		// Once the story has been read, reopening the level shows all three lines at once,
		// together with Go.
		Tap(Level(1, 1));
		Assert.Equal(Lines("1_1"), Story());
		Assert.NotNull(GoButton());
	}

	[Fact]
	public void NextChapterOpensAndItsNewestLevelPlaysTheStoryWithSkip()
	{
		// Scoring all five levels of chapter 1 opens 2-1 as the newest level, while 2-2 stays
		// locked.
		for (int n = 1; n <= 5; n++)
			Score("1_" + n, 900);
		StartMenu(1);
		Assert.True(Level(2, 1).collider.enabled);
		Assert.False(Level(2, 2).collider.enabled);
		Assert.Equal("InitLevel_2_1", GM.newestLevelOfUnlockLevel);

		Tap(Level(1, 1));
		Close();
		Tap(Level(2, 1));
		Assert.Equal(Lines("2_1").Take(1), Story());
		Assert.True(btnSkipPlot.gameObject.activeInHierarchy);
		// Skip shows the whole story at once, hides itself and marks the story as read.
		Tap(btnSkipPlot);
		Assert.Equal(Lines("2_1"), Story());
		Assert.False(btnSkipPlot.gameObject.activeInHierarchy);
		Assert.NotNull(GoButton());
		Assert.True(GM.isReadPlot);
	}
}
