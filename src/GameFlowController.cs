/*
 * Runs a level's scripted sequence. Start activates the level objects that match the current
 * level, gets the level's list of actions from a static GameLevels method named after the level,
 * and runs the first action. Update then runs one action per frame while the flow is not paused
 * and there are fewer enemies than maxEnemyCount. A SetWaitFor call sets isActionPaused and a wait
 * condition, and Update polls that condition each frame until it clears the pause.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameFlowController : MonoBehaviour
{
	
		
		private static GameFlowController instance;
	
		private EnemyCtrl mECtrl;
		
    private EnemyCtrl eCtrl {
	       get { if (mECtrl == null) { mECtrl = EnemyCtrl.self; } return mECtrl; }
	}

    public static GameFlowController Instance {
        get {
            if (instance == null) {
                instance = (GameFlowController)FindObjectOfType(typeof(GameFlowController));
            }
            if (!instance) {
               Debug.LogError("GameFlowController could not find itself!");
            }
            return instance;
        }
    }
	
	public Delegate_WaitForAction waitCondition;
	
	public bool isActionPaused;
	
	private int actionIdx = 0;
	
	List<System.Action> actions = new List<System.Action>();
	
	private Action nextAction;
	
	protected GameCtrl gameCtrl;
	
	public GameObject[] levels;
	
	private float lastPauseTime;
	private float waitForTime;
	
	public int maxEnemyCount = 10;

	private bool isWaitClick;
	
	private NPC currentNPC;

	void Start()
	{
		gameCtrl = GameCtrl.self;
		
		Type levelsType = typeof(GameLevels);
		string lName = GM.currentLevelName;
		// The last three characters pick the level objects, e.g. a name ending in "1_0" activates
		// every object whose name contains "1_0".
		string subName = lName.Substring(lName.Length-3,3);
		
		for(int i =0;i<levels.Length;i++)
		{
			if(levels[i].name.Contains(subName))
			{
				KMTools.SetActive(levels[i],true);
			}
		}
		
		// Calls the public static method with the same name as the level through reflection. It
		// must return the action list.
		actions = (List<System.Action>)levelsType.GetMethod(lName).Invoke(null,null);
		actionIdx = 0;
		nextAction = actions[actionIdx];
		nextAction();
	}
	
	void Update()
	{
		// While the enemy cap is reached, neither actions nor wait conditions move forward.
		if(eCtrl.enemys.Count < maxEnemyCount)
		{
			if(!isActionPaused)
			{
				// Moving to the next action drops any click that was allowed for the previous
				// wait.
				isWaitClick = false;
				actionIdx ++;
				if( actionIdx < actions.Count)
				{
					nextAction = actions[actionIdx];
					nextAction();
				}
			}
			else
			{
				// The condition clears isActionPaused once it is met. The next action runs on a
				// later frame.
				waitCondition();
			}
		}
		else
		{
			if(! gameCtrl.isBattle)
			{
				gameCtrl.isBattle = true;
				Debug.Log("还没有开始战斗，敌人总数就已经超过了限制");
			}
		}
	}
	
	
	
	public void GoOn()
	{
		isActionPaused = false;
	}
	
	public void SetWaitForKillAll()
	{
		isActionPaused = true;
		waitCondition = WaitingForKillAll;
	}
	
	public void SetWaitForTime(float t)
	{
		isActionPaused = true;
		lastPauseTime = Time.time;
		waitForTime = t;
		waitCondition = WaitingForTime;
	}
	
	public void SetWaitForClick()
	{
		isActionPaused = true;
		waitCondition = WaitingForClick;
	}
	
	public void SetWaitForNPCMove(NPC n)
	{
		isActionPaused = true;
		currentNPC = n;
		waitCondition = WaitingForNPCMove;
	}
	
    public void SetWaitForSelectTower()
	{
		isActionPaused = true;
		waitCondition = WaitingForSelectTower;
	}
 
	public bool BtnContinue()
	{
		// A click counts only after WaitingForClick has run at least once during a click wait.
		if(isWaitClick)
		{
			isActionPaused = false;
			return true;
		}
		else
			return false;
	}


//Method
	private void WaitingForTime()
	{
		// Unpauses once strictly more than waitForTime seconds have passed since SetWaitForTime.
		if(Time.time - lastPauseTime > waitForTime)
		{
			isActionPaused = false;
		}
	}
	
	private void WaitingForKillAll()
	{
		if(EnemyCtrl.self.enemys.Count ==0)
			isActionPaused =false;
	}
	
	private void WaitingForClick()
	{
		isWaitClick = true;
	}
	
	private void WaitingForNPCMove()
	{
		// Stays paused while the NPC is still moving.
		isActionPaused = currentNPC.IsMove();
	}
	
	private void WaitingForSelectTower()
	{
    // Stays paused while the tower controller's isSelectTower is true.
    isActionPaused = TowerCtrl.self.isSelectTower;
	}
}
