// J26: the story in battle (NPCs, speech, dialogs, click to continue, tutorial and unlock tips).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static BattleScene;

public class StoryTests : GameTest
{
	// Level 1-1 from the menu's save slot 1, its scene loaded and started (the flow waits for the towers).
	static void Enter(Difficulty d)
	{
		StartMenu(1);
		GM.currentLevelName = "InitLevel_1_1";
		GM.difficulty = d;
		GM.GoToScene("GameScene01");
		Assert.True(EngineHost.RunUntil(() => Application.loadedLevelName == "GameScene01", 10));
		EngineHost.Frame();
	}

	// No level list of the first commit has story steps: they go into the running copy of
	// InitLevel_1_1 after its first step, as GameLevels' lists are written.
	static void Insert(params Action[] steps)
	{
		BindingFlags f = BindingFlags.NonPublic | BindingFlags.Instance;
		List<Action> list = (List<Action>)typeof(GameFlowController).GetField("actions", f).GetValue(flow);
		list.InsertRange((int)typeof(GameFlowController).GetField("actionIdx", f).GetValue(flow) + 1, steps);
	}

	// The player lets the hero fight and every second touches (three frames) the enemy nearest
	// him, as the hero finds by himself only enemies in front of him; until done.
	static bool Play(Func<bool> done)
	{
		for (int i = 0; i < 3000 && !done(); i++)
		{
			Enemy e = enemyCtrl.enemys.OrderBy(x => Vector3.Distance(x.transform.position, hero.transform.position)).FirstOrDefault();
			if (i % 30 == 0 && e != null)
			{
				EngineHost.mousePosition = mainCamera.WorldToScreenPoint(e.transform.position + Vector3.up);
				EngineHost.touches.Add(new Touch());
			}
			EngineHost.Frame();
			if (i % 30 == 2)
				EngineHost.touches.Clear();
		}
		return done();
	}

	static string[] Speech()
	{
		return UnityEngine.Object.FindObjectsOfType<UILabel>().Where(l => l.transform.parent.name.StartsWith("Speak")).Select(l => l.text).OrderBy(s => s).ToArray();
	}

	static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	[Fact]
	public void NpcStepsRunWithTapsIntoTheBattle()
	{
		Enter(Difficulty.Easy);
		_Level_Base l = _Level_1_1.go;
		Insert(() => action.StartSpeak(),
			() => action.AddNPC("HuMei", l.NPCMovePos[0].position),
			() => action.AddNPCSprekToCurrentNPC("hello"),
			() => action.MoveNPC("HuMei", l.NPCMovePos[1].position, true),
			() => action.AddCharSpeak("who", true),
			() => action.AddNPCDialog("HuMei", "NPCHuMei"),
			() => action.DelNPCSpeak("HuMei"),
			() => action.RemoveNPC("HuMei"));
		EngineHost.Frames(5);
		NPC npc = npcCtrl.FindNPCByName("HuMei");
		Assert.Equal(l.NPCMovePos[0].position, npc.transform.position);
		Assert.Equal(new[] { "hello" }, Speech());
		Assert.False(gameCtrl.isBattle);
		Assert.True(Find("BtnContinueGame").activeSelf);
		EngineHost.Frames(30);
		Assert.Equal(l.NPCMovePos[0].position, npc.transform.position);

		Tap(Find("BtnContinueGame"));
		EngineHost.Frame();
		Assert.True(npc.IsMove());
		Assert.True(EngineHost.RunUntil(() => !npc.IsMove(), 100));
		Assert.True(Vector3.Distance(npc.transform.position, l.NPCMovePos[1].position) < 1);
		EngineHost.Frames(3);
		Assert.Equal(new[] { "hello", "who" }, Speech());
		Tap(Find("BtnContinueGame"));
		EngineHost.Frames(30);
		Assert.True(guiCtrl.displayDialog.gameObject.activeSelf);
		Assert.Equal("狐媚", guiCtrl.displayDialog.label.text);
		Assert.True(guiCtrl.displayDialog.collider.enabled);

		Tap(Find("DisplayDialog"));
		Assert.False(guiCtrl.displayDialog.collider.enabled);
		Assert.True(EngineHost.RunUntil(() => Find("PanelTutorial") != null, 10));
		Assert.Null(npcCtrl.FindNPCByName("HuMei"));
		Assert.True(npc == null);
		Assert.Equal(new[] { "who" }, Speech());
		Assert.False(gameCtrl.isBattle);

		EngineHost.Frame();
		Tap(Find("BtnTutorialContinue"));
		EngineHost.Frame();
		Assert.True(gameCtrl.isBattle);
		Assert.Null(Find("PanelTutorial"));
		Assert.Null(Find("DisplayDialog"));
		Assert.Null(Find("BtnContinueGame"));
		Assert.Empty(Speech());

		Assert.True(Play(() => Find("PanelUnlockTower") != null));
		Assert.Equal(15, guiCtrl.kills);
		Assert.Contains("T0008", GM.unlockTowerStrKey);
		Assert.Equal("T0008", tipCtrl.sprTowerIcon.spriteName);
		Assert.Equal("震塔", tipCtrl.labTowerName.text);
		Assert.Equal("震塔：眩晕", tipCtrl.labTowerDesc.text);
		EngineHost.Frames(30);
		Assert.Null(Find("PanelWin"));
		Tap(Find("BtnUnlockContinue"));
		EngineHost.Frame();
		Assert.Null(Find("PanelUnlockTower"));
		Assert.NotNull(Find("PanelWin"));
	}

	// A tap counts only once the flow has polled its click wait (the frame after the step):
	// earlier, or while it waits for a move, it is dropped and the step is not skipped.
	// The NPC stands a unit above the ground and turns level toward its goal.
	[Fact]
	public void EarlyTapsDoNotSkipSteps()
	{
		Enter(Difficulty.Easy);
		_Level_Base l = _Level_1_1.go;
		Vector3 from = l.NPCMovePos[0].position + Vector3.up, to = l.NPCMovePos[1].position + Vector3.up;
		Insert(() => action.AddNPC("Farmer", from),
			() => action.AddNPCSprekToCurrentNPC("one"),
			() => action.MoveNPC("Farmer", to, true),
			() => action.AddNPCSprekToCurrentNPC("two"),
			() => action.AddNPCDialog("Farmer", "NPCHuMei"),
			() => action.RemoveNPC("Farmer"));
		Assert.True(EngineHost.RunUntil(() => Speech().Length == 1, 10));
		NPC npc = npcCtrl.FindNPCByName("Farmer");
		Tap(Find("BtnContinueGame"));
		EngineHost.Frames(30);
		Assert.False(npc.IsMove());
		Tap(Find("BtnContinueGame"));
		EngineHost.Frame();
		Assert.True(npc.IsMove());
		Assert.Equal(0f, npc.transform.forward.y, 3);
		Tap(Find("BtnContinueGame"));
		Assert.True(EngineHost.RunUntil(() => Speech().Contains("two"), 100));
		Assert.False(npc.IsMove());
		Assert.True(Vector3.Distance(npc.transform.position, to) < 1);

		EngineHost.Frame();
		Tap(Find("BtnContinueGame"));
		Assert.True(EngineHost.RunUntil(() => guiCtrl.displayDialog.gameObject.activeSelf, 5));
		Tap(Find("DisplayDialog"));
		EngineHost.Frames(30);
		Assert.True(guiCtrl.displayDialog.collider.enabled);
		Assert.True(npc != null);
		Tap(Find("DisplayDialog"));
		Assert.False(guiCtrl.displayDialog.collider.enabled);
		EngineHost.Frames(2);
		Assert.True(npc == null);
	}

	// Off Easy the level starts its battle without the tutorial; a tower already unlocked brings
	// no tip and the level goes straight on to its win.
	[Fact]
	public void NoTutorialOffEasyNoTipForAnUnlockedTower()
	{
		StartMenu(1);
		Assert.True(GM.UnlockTower("T0008"));
		GM.SavePlayerData();
		Enter(Difficulty.Normal);
		Assert.True(EngineHost.RunUntil(() => gameCtrl.isBattle, 20));
		Assert.Null(Find("PanelTutorial"));
		Assert.True(Play(() => Find("PanelWin") != null || Find("PanelUnlockTower") != null));
		Assert.Null(Find("PanelUnlockTower"));
	}
}
