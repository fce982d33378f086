/*
 * Scripting commands for level sequences: each public method either changes the scene (moves the
 * player, spawns NPCs, enemies and bosses, shows speech, dialogs and panels) or calls one of the
 * GameFlowController SetWaitFor methods to pause the action list until a condition holds. The
 * level action lists drive it through the static Instance. Methods that read gameCtrl or level
 * need Start to have run and InitCharStartPoint to have been called first.
 */
using UnityEngine;

public class ActionBase : MonoBehaviour
{
	
	protected GameCtrl gameCtrl;
	
	protected bool isInit;
	
	public _Level_Base level;
	
	private static ActionBase instance;
	
	protected NPC currentNPC;
	
	/// <summary>
	/// Looks the component up in the scene on first use and caches it; it stays null if none
	/// exists.
	/// </summary>
	public static ActionBase Instance {
        get {
            if (instance == null) {
                instance = (ActionBase)FindObjectOfType(typeof(ActionBase));
            }
            return instance;
        }
    }
    
    private void Start()
    {
    	gameCtrl = GameCtrl.self;
    }
	
	/*------------for novice guide------*/
  public void StartBattle()
	{
		// Restores normal time, enters battle mode, closes the dialog and click-to-continue
		// collider, and clears every speech bubble.
		Time.timeScale = 1f;
		gameCtrl.isBattle = true;
		GUICtrl.self.DialogEvent(false,string.Empty);
		KMTools.SetActive(GUICtrl.self.colliderContinue.gameObject,false);
		
		SceneRoot.self.DelAllSpeak();
	}
	
	
	public void InitCharStartPoint(_Level_Base level)
	{
		// isInit makes only the first call count, so later calls do not move the player or camera
		// again.
		if(!isInit)
		{
			this.level = level;
			Vector3 player = GameCtrl.self.playerChar.transform.position;
			// The player is shifted by the gap to the level's start point, e.g. start (10,0,5)
			// minus player (2,0,1) gives (8,0,4). The camera gets the same offset so it follows
			// the jump.
			Vector3 offset = level.charStartPos.position - player;
			GameCtrl.self.playerChar.transform.position += offset;
			Camera.main.GetComponent<FollowCamera>().Init(offset,level.ground);
			
			isInit =true;
			
			// The level does not advance until the player has selected a tower.
			WaitForSelectTower();
		}
	}
	
	public void AddCharSpeak(string dialog ,bool isClickContinue = false,float time = 0)
	{
		GameCtrl.self.playerChar.GetComponent<CharacterHUD>().Speak(dialog,time);
		// With isClickContinue the speech also turns on the GUI speak event and the action list
		// pauses until a click.
		if(isClickContinue)
		{
			SpeakEvent(true);
			this.WaitForClick();
		}
	}
	
	public void DelCharSpeak()
	{
		GameCtrl.self.playerChar.GetComponent<CharacterHUD>().DelSpeak();
	}
	
	public void StartSpeak()
	{
		gameCtrl.isBattle = false;
	}
	
	public NPC AddNPC(string npcID ,Vector3 spawnPos)
	{
		currentNPC = NPCCtrl.self.CreateNPCByName(npcID,spawnPos);
		return currentNPC;
	}
	
	public void MoveNPC(string npcName,Vector3 pos,bool isWaitForMove = false)
	{
		NPC n=NPCCtrl.self.FindNPCByName(npcName);
		n.Move(pos);
		
		if(isWaitForMove)
		{
			this.WaitForNPCMove(n);
		}
	}
	
	public void AddNPCDialog(string npcID, string dialogID)
	{
		// The flow is paused before the dialog opens, and again after it, so the script waits for
		// a click to close it.
		GameFlowController.Instance.SetWaitForClick();
		GUICtrl.self.DialogEvent(true,dialogID);
		Debug.Log(Localization.instance.Get(dialogID));
		WaitForClick();
	}
	
	public void AddNPCSpeak(string npcID, string detail,bool isClickContinue = false)
	{
		NPCCtrl.self.FindNPCByName(npcID).Speak(detail,0);
		if(isClickContinue)
		{
			SpeakEvent(true);
			WaitForClick();
		}
	}
	
	public void AddNPCSprekToCurrentNPC(string detail, bool isClickContinue = true)
	{
		// Uses the NPC stored by the last AddNPC call.
		currentNPC.Speak(detail,0);
		if(isClickContinue)
		{
			SpeakEvent(true);
			WaitForClick();
		}
	}
	
	public void DelNPCSpeak(string npcID)
	{
		NPCCtrl.self.FindNPCByName(npcID).DelSpeak();
	}
	
	public void DelNPCSpeakToCurrentNPC()
	{
		currentNPC.DelSpeak();
	}
	
	protected void SpeakEvent(bool enbal)
	{
		GUICtrl.self.SpeakEvent(enbal);
	}

	public void RemoveNPC(string npcID)
	{
		NPCCtrl.self.RemoveNPC(npcID);
	}
	
	public Enemy AddEnemy(EnemyStrKey strkey ,Vector3 spawnPos)
	{
		// The enum name is the lookup key for the enemy stats.
		return EnemyCtrl.self.CreateEnemy(GM.FindEnemyStat(strkey.ToString()),spawnPos);
	}
	
	public void AddEnemyToRandomPos(EnemyStrKey strkey)
	{
		AddEnemy(strkey,level.RandomPos());
	}
	
	public void AddenemyToOrderPos(EnemyStrKey strkey)
	{
		AddEnemy(strkey,level.OrderPos());
	}
	
	public void AddEnemiesToRandomPos(EnemyStrKey strkey,int count)
	{
		// Each enemy takes its own position from the level, so a count of 3 makes three calls to
		// RandomPos or OrderPos.
		for(int i =0;i<count;i++)
		{
			AddEnemy(strkey,level.RandomPos());
		}
	}
	
	public void AddenemiesToOrderPos(EnemyStrKey strkey,int count)
	{
		for(int i =0;i<count;i++)
		{
			AddEnemy(strkey,level.OrderPos());
		}
	}
	
	public void AddBossToRandomPos(EnemyStrKey strkey)
	{
		EnemyCtrl.self.CreateBoss(GM.FindBossStat(strkey.ToString()),level.RandomPos());
	}
	
	public void WaitForTime(float t)
	{
		GameFlowController.Instance.SetWaitForTime(t);
	}
	
	public void WaitForKillAll()
	{
		GameFlowController.Instance.SetWaitForKillAll();
	}
	
	
	public void WaitForClick()
	{
		GameFlowController.Instance.SetWaitForClick();
	}
	
	public void WaitForNPCMove(string NPCName)
	{
		WaitForNPCMove(NPCCtrl.self.FindNPCByName(NPCName));
	}
	
	public void WaitForNPCMove(NPC npc)
	{
		GameFlowController.Instance.SetWaitForNPCMove(npc);
	}
	
	public void WaitForSelectTower()
	{
		GameFlowController.Instance.SetWaitForSelectTower();
	}
	
	public void ChangeMaxEnemiesCount(int max)
	{
		int m =max;
		
		// Adds to the base cap by difficulty, e.g. max 20 gives 20 on Easy, 25 on Normal and 30 on
		// Hard; any other value keeps 20.
		switch(GM.difficulty)
		{
			case Difficulty.Easy:break;
			
			case Difficulty.Normal:
				m +=5;
			break;
			
			case Difficulty.Hard:
				m +=10;
			break;
		}
		GameFlowController.Instance.maxEnemyCount = m;
	}
	
	/*------------TD Method-----------*/
	public void BtnContinueByDialog()
	{
		// The dialog is closed only if the flow was waiting for a click and accepted it.
		if(GameFlowController.Instance.BtnContinue())
			GUICtrl.self.DialogEvent(false,string.Empty,true);
	}
	
	public void BtnContinueByClick()
	{
		GameFlowController.Instance.BtnContinue();
	}
	
	public void UnlockTower(string StrKey)
	{

		// Saving and showing the tip happen only when the unlock succeeds; the script then waits
		// for a click.
		if(true == GM.UnlockTower(StrKey))
		{
			GM.SavePlayerData();
			this.WaitForClick();
			TipCtrl.self.DisplayUnlockTower(StrKey);
		}
	}
	
	public void WinEvent()
	{
		GUICtrl.self.DisPlayWinPanel();
		gameCtrl.isWin = true;
		GM.SavePlayerData();
		

	}
	public void GameEndEvent()
	{
		// The end panel is shown only on Easy.
		if(GM.difficulty == Difficulty.Easy)
		{
		  GUICtrl.self.DisPlayGameEnd();
		}
		
	}
	
	public void ChangeStage(float f)
	{
		GUICtrl.self.StageEvent(f);
	}
	
	public void AutoChangeStage(int enemiesAmount)
	{
		GUICtrl.self.EnableAutoStage(enemiesAmount);
	}
	
	public void DisplayTutorialPanel()
	{
		if(GM.difficulty == Difficulty.Easy)
		{
			// The tutorial and its click wait happen only on Easy.
			this.WaitForClick();
			TipCtrl.self.DisplayTutorial();
		}
		
	}
	
	
	public void AddBoxKey(Transform parent)
	{
		LootCtrl.self.AddBoxKey(parent.position);
	}
}
