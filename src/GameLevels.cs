/*
 * Builds one fresh, ordered list of parameterless delegates for each stage. Building a list runs
 * nothing: a step acts only when a caller invokes it, and list order is run order. Every delegate
 * calls through the static go property, which reads ActionBase.Instance again at the moment the
 * step runs, so that one instance is the only state the steps share. Each list has the same shape:
 * setup calls, then spawn calls, then WaitForKillAll, a short WaitForTime, an optional
 * UnlockTower, and WinEvent last. Moving an Add call moves that step within the stage.
 */
using System;
using System.Collections.Generic;
/// <summary>
/// Has no fields and no instance members. A caller picks a stage by calling its static InitLevel
/// method and gets back a list of steps for that stage.
/// </summary>
public class GameLevels
{
	/// <summary>
	/// Spawns no enemies at all. After setup and the tutorial panel, it has only a
	/// WaitForTime(6000), the kill-all wait, WaitForTime(3), the T0008 unlock and WinEvent.
	/// AutoChangeStage still receives 15, although no spawn call in this list adds anything.
	/// </summary>
	public static List<Action> InitLevel_1_0()
	{
		// A new list is allocated on every call. A caller can trim, insert or reorder steps in its
		// copy without changing what the next call to this method returns.
		var actions = new List<Action>();
		// The argument _Level_1_0.go is evaluated inside the lambda. It is read when this step
		// runs, not when the list is built.
		actions.Add(()=>go.InitCharStartPoint(_Level_1_0.go));//\u521d\u59cb\u5316\u89D2\u8272
		actions.Add(()=>go.ChangeMaxEnemiesCount(5));//\u6700\u5927\u9519\u8BEF
		actions.Add(()=>go.AutoChangeStage(15));//\u9a71\u52a8\u5206\u6570
		// Only InitLevel_1_0, InitLevel_1_1 and InitLevel_1_2 add this step. Every later stage
		// goes from setup straight to spawning.
		actions.Add(()=>go.DisplayTutorialPanel());//\u663e\u793a\u6559\u5B66\u9762\u677F
		actions.Add(()=>go.StartBattle());//\u5f00\u59cb\u6218\u6597
		// This stage adds no enemies, so this timed wait and the kill-all wait after it are the
		// only steps between StartBattle and the unlock.
		actions.Add(()=>go.WaitForTime(6000));
		actions.Add(()=>go.WaitForKillAll());//\u6740\u5149\u6240\u6709\u602A\u7269
		// In every stage, WaitForTime(3) directly follows the kill-all wait. It gives a fixed gap
		// before the unlock (where there is one) and WinEvent.
		actions.Add(()=>go.WaitForTime(3));
		// In each stage that has an unlock, it comes before WinEvent. Stages without an
		// UnlockTower step go straight from the short wait to WinEvent.
		actions.Add(()=>go.UnlockTower("T0008"));//\u89E3\u9501\u9632\u5FA1\u5854
		// WinEvent is the last step of every list except InitLevel_6_5, where GameEndEvent
		// precedes it. Any step appended after it would run after WinEvent.
		actions.Add(()=>go.WinEvent());//\u80DC\u5229

		
		return actions;
	}
	/// <summary>
	/// Static read-only property that returns ActionBase.Instance on every access and caches
	/// nothing. Each lambda names go in its body, so a step binds to whatever Instance holds when
	/// it is invoked. If Instance is null at that moment, the member call in the step throws a
	/// NullReferenceException. That exception, like any exception thrown inside ActionBase, goes
	/// straight to whoever invoked the step, since no lambda here catches anything.
	/// </summary>
	static ActionBase go
	{
		get
		{
			return ActionBase.Instance;
		}
	}
	
	/// <summary>
	/// Uses the same setup and the same T0008 unlock as InitLevel_1_0, but spawns fifteen enemies.
	/// Three single AddEnemy calls plus four AddEnemiesToRandomPos calls of 3 each give 3 + 12 =
	/// 15, equal to the AutoChangeStage argument.
	/// </summary>
	public static List<Action> InitLevel_1_1()
	{
		var actions = new List<Action>();
		actions.Add(()=>go.InitCharStartPoint(_Level_1_1.go));//\u521d\u59cb\u5316\u89D2\u8272
		// The limit is set after the hero is placed here, as in InitLevel_1_0. InitLevel_1_2 and
		// the stages after it reverse these two calls.
		actions.Add(()=>go.ChangeMaxEnemiesCount(5));//\u6700\u5927\u9519\u8BEF
		actions.Add(()=>go.AutoChangeStage(15));//\u9a71\u52a8\u5206\u6570
		actions.Add(()=>go.DisplayTutorialPanel());//\u663e\u793a\u6559\u5B66\u9762\u677F
		actions.Add(()=>go.StartBattle());//\u5f00\u59cb\u6218\u6597
		
		// go.level.RandomPos() sits inside each lambda, so each of these three steps asks for its
		// own position when it runs. The three identical lines do not reuse one position computed
		// in advance.
		actions.Add(()=>go.AddEnemy(EnemyStrKey.NormalZombie,go.level.RandomPos()));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddEnemy(EnemyStrKey.NormalZombie,go.level.RandomPos()));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddEnemy(EnemyStrKey.NormalZombie,go.level.RandomPos()));//\u6DFB\u52A0\u602A\u7269
		// AddEnemiesToRandomPos takes a count and no position, so each of these four steps
		// requests 3 NormalZombie in one step. The AddEnemy lines above pass a position they have
		// already chosen.
		actions.Add(()=>go.AddEnemiesToRandomPos(EnemyStrKey.NormalZombie,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddEnemiesToRandomPos(EnemyStrKey.NormalZombie,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddEnemiesToRandomPos(EnemyStrKey.NormalZombie,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddEnemiesToRandomPos(EnemyStrKey.NormalZombie,3));//\u6DFB\u52A0\u602A\u7269
		// Comes after every spawn step of this stage, so in list order it follows the last request
		// for enemies.
		actions.Add(()=>go.WaitForKillAll());//\u6740\u5149\u6240\u6709\u602A\u7269
		actions.Add(()=>go.WaitForTime(3));
		actions.Add(()=>go.UnlockTower("T0008"));//\u89E3\u9501\u9632\u5FA1\u5854
		actions.Add(()=>go.WinEvent());//\u80DC\u5229

		
		return actions;
	}
	
	/// <summary>
	/// Sets the limit to 6 before placing the hero, and is the first stage to use the
	/// ordered-position spawn calls. Spawns total 20: two batches of 5, six single steps, then four
	/// single ZombieFog steps (5 + 5 + 6 + 4 = 20), matching AutoChangeStage. It unlocks T0005.
	/// </summary>
	public static List<Action> InitLevel_1_2()
	{
		var actions = new List<Action>();
		actions.Add(()=>go.ChangeMaxEnemiesCount(6));//\u6700\u5927\u9519\u8BEF
		actions.Add(()=>go.InitCharStartPoint(_Level_1_2.go));//\u521d\u59cb\u5316\u89D2\u8272
		actions.Add(()=>go.DisplayTutorialPanel());//\u663e\u793a\u6559\u5B66\u9762\u677F
		
		actions.Add(()=>go.AutoChangeStage(20));//\u9a71\u52a8\u5206\u6570
		actions.Add(()=>go.StartBattle());//\u5f00\u59cb\u6218\u6597
		
		// AddenemiesToOrderPos and AddenemyToOrderPos are spelled with a lower-case e, unlike
		// AddEnemiesToRandomPos. C# names are case sensitive, so this exact spelling must be kept
		// when adding steps.
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieFog,5));//\u6DFB\u52A0\u602A\u7269
		// Each single-enemy call is its own step. These five NormalZombie and the ZombieFog that
		// follows are requested one step at a time, not as a batch of 6.
		actions.Add(()=>go.AddenemyToOrderPos(EnemyStrKey.NormalZombie ));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemyToOrderPos(EnemyStrKey.NormalZombie ));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemyToOrderPos(EnemyStrKey.NormalZombie ));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemyToOrderPos(EnemyStrKey.NormalZombie ));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemyToOrderPos(EnemyStrKey.NormalZombie ));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemyToOrderPos(EnemyStrKey.ZombieFog ));//\u6DFB\u52A0\u602A\u7269
		
		// The four single ZombieFog steps here bring the stage's total to 20.
		actions.Add(()=>go.AddenemyToOrderPos(EnemyStrKey.ZombieFog ));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemyToOrderPos(EnemyStrKey.ZombieFog ));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemyToOrderPos(EnemyStrKey.ZombieFog ));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemyToOrderPos(EnemyStrKey.ZombieFog ));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.WaitForKillAll());//\u6740\u5149\u6240\u6709\u602A\u7269
		actions.Add(()=>go.WaitForTime(3));
		actions.Add(()=>go.UnlockTower("T0005"));//\u89E3\u9501\u9632\u5FA1\u5854
		actions.Add(()=>go.WinEvent());//\u80DC\u5229

		
		return actions;
	}
	/// <summary>
	/// Calls StartBattle before AutoChangeStage. It has no tutorial panel and no tower unlock. Its
	/// CateranThin and Cateran batches add up to 5 + 5 + 3 + 3 + 4 = 20, the AutoChangeStage
	/// argument.
	/// </summary>
	public static List<Action> InitLevel_1_3()
	{
		var actions = new List<Action>();
		actions.Add(()=>go.ChangeMaxEnemiesCount(5));//\u6700\u5927\u9519\u8BEF
		actions.Add(()=>go.InitCharStartPoint(_Level_1_3.go));//\u521d\u59cb\u5316\u89D2\u8272
		// StartBattle precedes AutoChangeStage here and in InitLevel_1_4 and InitLevel_1_5.
		// InitLevel_1_2 and every later chapter call AutoChangeStage first.
		actions.Add(()=>go.StartBattle());//\u5f00\u59cb\u6218\u6597
		actions.Add(()=>go.AutoChangeStage(20));//\u9a71\u52a8\u5206\u6570
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.CateranThin,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Cateran,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.CateranThin,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.CateranThin,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.CateranThin,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.WaitForKillAll());//\u6740\u5149\u6240\u6709\u602A\u7269
		actions.Add(()=>go.WaitForTime(3));
		actions.Add(()=>go.WinEvent());//\u80DC\u5229
		
		return actions;
	}
	
	/// <summary>
	/// Two WaitForTime(5) steps split the 35 spawns into three groups in list order: 10, then 4 + 3
	/// + 3 + 10 = 20, then 5. That gives 10 + 20 + 5 = 35, the AutoChangeStage argument. There is
	/// no unlock.
	/// </summary>
	public static List<Action> InitLevel_1_4()
	{
		var actions = new List<Action>();
		actions.Add(()=>go.ChangeMaxEnemiesCount(6));//\u6700\u5927\u9519\u8BEF
		actions.Add(()=>go.InitCharStartPoint(_Level_1_4.go));//\u521d\u59cb\u5316\u89D2\u8272
		actions.Add(()=>go.StartBattle());//\u5f00\u59cb\u6218\u6597
		actions.Add(()=>go.AutoChangeStage(35));//\u9a71\u52a8\u5206\u6570
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.CateranThin,10));//\u6DFB\u52A0\u602A\u7269
		// A timed gap after the first batch of 10. The four batches after it come later in list
		// order.
		actions.Add(()=>go.WaitForTime(5));
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Cateran,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Cateran,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.CateranThin,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.CateranThin,10));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.WaitForTime(5));
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Cateran,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.WaitForKillAll());//\u6740\u5149\u6240\u6709\u602A\u7269
		actions.Add(()=>go.WaitForTime(3));
		actions.Add(()=>go.WinEvent());//\u80DC\u5229
		
		return actions;
	}
	
	/// <summary>
	/// Has limit 8 and two WaitForTime(10) gaps. The non-boss calls give 10, then 3 + 3 + 4, then
	/// three single steps, four single steps and a random batch of 3, for 30. The last three random
	/// batches add 3 + 3 + 4 = 10, making 40, the AutoChangeStage argument. The BossZombieStrong
	/// step comes on top of that. It unlocks T0004.
	/// </summary>
	public static List<Action> InitLevel_1_5()
	{
		var actions = new List<Action>();
		actions.Add(()=>go.ChangeMaxEnemiesCount(8));//\u6700\u5927\u9519\u8BEF
		actions.Add(()=>go.InitCharStartPoint(_Level_1_5.go));//\u521d\u59cb\u5316\u89D2\u8272
		actions.Add(()=>go.StartBattle());//\u5f00\u59cb\u6218\u6597
		actions.Add(()=>go.AutoChangeStage(40));//\u9a71\u52a8\u5206\u6570
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,10));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.WaitForTime(10));
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieFog,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieFog,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieFog,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemyToOrderPos(EnemyStrKey.NormalZombie ));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemyToOrderPos(EnemyStrKey.NormalZombie ));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemyToOrderPos(EnemyStrKey.NormalZombie ));//\u6DFB\u52A0\u602A\u7269
		// This is the stage's only boss step. AddBossToRandomPos takes no count, so each call
		// requests one boss. Its place in the list puts it between the two runs of single
		// NormalZombie steps.
		actions.Add(()=>go.AddBossToRandomPos(EnemyStrKey.BossZombieStrong));//\u6DFB\u52A0BOSS
		actions.Add(()=>go.AddenemyToOrderPos(EnemyStrKey.NormalZombie ));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemyToOrderPos(EnemyStrKey.NormalZombie ));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemyToOrderPos(EnemyStrKey.NormalZombie ));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemyToOrderPos(EnemyStrKey.NormalZombie ));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddEnemiesToRandomPos(EnemyStrKey.ZombieFog,3));//\u6DFB\u52A0\u602A\u7269
		
		// The second timed gap. The three random-position batches after it, 3 + 3 + 4 = 10, come
		// after this wait in list order.
		actions.Add(()=>go.WaitForTime(10));
		actions.Add(()=>go.AddEnemiesToRandomPos(EnemyStrKey.NormalZombie,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddEnemiesToRandomPos(EnemyStrKey.ZombieFog,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddEnemiesToRandomPos(EnemyStrKey.NormalZombie,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.WaitForKillAll());//\u6740\u5149\u6240\u6709\u602A\u7269
		actions.Add(()=>go.WaitForTime(3));
		actions.Add(()=>go.UnlockTower("T0004"));//\u89E3\u9501\u9632\u5FA1\u5854
		actions.Add(()=>go.WinEvent());//\u80DC\u5229

		
		return actions;
	}
	
	
	
	
	#region \u7B2C\u4E8C\u5173
	
	
	/// <summary>
	/// Opens the second chapter with limit 6. One TreeMonsterBagua comes through the single-enemy
	/// call, then Wolf batches of 5 + 5 + 2 + 3 + 4 = 19 and five Spider batches of 5 = 25. That
	/// gives 1 + 19 + 25 = 45, the AutoChangeStage argument. It unlocks T0010.
	/// </summary>
	public static List<Action> InitLevel_2_1()
	{
		
		var actions = new List<Action>();
		actions.Add(()=>go.ChangeMaxEnemiesCount(6));//\u6700\u5927\u9519\u8BEF
		actions.Add(()=>go.InitCharStartPoint(_Level_2_1.go));//\u521d\u59cb\u5316\u89D2\u8272
		actions.Add(()=>go.AutoChangeStage(45));//\u9a71\u52a8\u5206\u6570
		actions.Add(()=>go.StartBattle());//\u5f00\u59cb\u6218\u6597
		
		// Spawned with AddenemyToOrderPos like an ordinary enemy, not with AddBossToRandomPos.
		// From InitLevel_2_3 on, the same key is spawned with AddenemiesToOrderPos and a count of
		// 1.
		actions.Add(()=>go.AddenemyToOrderPos(EnemyStrKey.TreeMonsterBagua ));//\u6DFB\u52A0BOSS
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Wolf,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Wolf,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Wolf,2));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Wolf,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Wolf,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Spider,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Spider,5));//\u6DFB\u52A0\u602A\u7269
		
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Spider,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Spider,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Spider,5));//\u6DFB\u52A0\u602A\u7269
		
		
		actions.Add(()=>go.WaitForKillAll());//\u6740\u5149\u6240\u6709\u602A\u7269
		actions.Add(()=>go.WaitForTime(3));
		actions.Add(()=>go.UnlockTower("T0010"));//\u89E3\u9501\u9632\u5FA1\u5854
		actions.Add(()=>go.WinEvent());//\u80DC\u5229
		return actions;
		
		
		
		
	}
	
	
	/// <summary>
	/// A kill-all wait in the middle splits this stage into two phases. The first spawns 1 + 5 + 4
	/// = 10 and the second spawns 5 + 5 + 5 + 5 + 10 + 5 = 35, giving 45 in all for
	/// AutoChangeStage(45). It unlocks T0002.
	/// </summary>
	public static List<Action> InitLevel_2_2()
	{
		
		var actions = new List<Action>();
		actions.Add(()=>go.ChangeMaxEnemiesCount(7));//\u6700\u5927\u9519\u8BEF
		actions.Add(()=>go.InitCharStartPoint(_Level_2_2.go));//\u521d\u59cb\u5316\u89D2\u8272
		actions.Add(()=>go.AutoChangeStage(45));//\u9a71\u52a8\u5206\u6570
		actions.Add(()=>go.StartBattle());//\u5f00\u59cb\u6218\u6597
		
		actions.Add(()=>go.AddenemyToOrderPos(EnemyStrKey.TreeMonsterBagua ));//\u6DFB\u52A0BOSS
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Wolf,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Wolf,4));//\u6DFB\u52A0\u602A\u7269
		
		// Sits between the two phases in list order, so the Spider and TreeMonster batches come
		// after it. Removing this line would merge both phases into one run of spawn steps.
		actions.Add(()=>go.WaitForKillAll());//\u6740\u5149\u6240\u6709\u602A\u7269
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Spider,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Spider,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Spider,10));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,5));//\u6DFB\u52A0\u602A\u7269
		
		
		actions.Add(()=>go.WaitForKillAll());//\u6740\u5149\u6240\u6709\u602A\u7269
		actions.Add(()=>go.WaitForTime(3));
		actions.Add(()=>go.UnlockTower("T0002"));//\u89E3\u9501\u9632\u5FA1\u5854
		actions.Add(()=>go.WinEvent());//\u80DC\u5229
		return actions;
		
		
	}
	
		/// <summary>
		/// Three single TreeMonsterBagua spawns are spread among the Wolf, Spider, ZombieFog and
		/// TreeMonster batches. The counts are 1 + 5 + 5 + 1 + 2 + 5 + 5 + 1 + 5 + 5 + 5 + 5 = 45,
		/// matching AutoChangeStage(45). There is no unlock.
		/// </summary>
		public static List<Action> InitLevel_2_3()
	{
		
		var actions = new List<Action>();
		actions.Add(()=>go.ChangeMaxEnemiesCount(7));//\u6700\u5927\u9519\u8BEF
		actions.Add(()=>go.InitCharStartPoint(_Level_2_3.go));//\u521d\u59cb\u5316\u89D2\u8272
		actions.Add(()=>go.AutoChangeStage(45));//\u9a71\u52a8\u5206\u6570
		actions.Add(()=>go.StartBattle());//\u5f00\u59cb\u6218\u6597
		
		// With a count of 1, this batch call spawns a single TreeMonsterBagua. This is the form
		// used for that key from here on.
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Wolf,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Wolf,5));//\u6DFB\u52A0\u602A\u7269
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Wolf,2));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Spider,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Spider,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Spider,5));//\u6DFB\u52A0\u602A\u7269
		
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieFog,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,5));//\u6DFB\u52A0\u602A\u7269
		
		
		actions.Add(()=>go.WaitForKillAll());//\u6740\u5149\u6240\u6709\u602A\u7269
		actions.Add(()=>go.WaitForTime(3));
		actions.Add(()=>go.WinEvent());//\u80DC\u5229
		return actions;
		
		
	}
	
	/// <summary>
	/// Raises AutoChangeStage to 50. The counts are 1 + 5 + 5 + 1 + 5 + 5 + 1 + 7 + 10 + 5 + 5 =
	/// 50, with three single TreeMonsterBagua steps interleaved among the Spider, ZombieFog and
	/// TreeMonster batches. There is no unlock.
	/// </summary>
	public static List<Action> InitLevel_2_4()
	{
		var actions = new List<Action>();
		actions.Add(()=>go.ChangeMaxEnemiesCount(7));//\u6700\u5927\u9519\u8BEF
		actions.Add(()=>go.InitCharStartPoint(_Level_2_4.go));//\u521d\u59cb\u5316\u89D2\u8272
		actions.Add(()=>go.AutoChangeStage(50));//\u9a71\u52a8\u5206\u6570
		actions.Add(()=>go.StartBattle());//\u5f00\u59cb\u6218\u6597
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Spider,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieFog,5));//\u6DFB\u52A0\u602A\u7269
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Spider,7));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Spider,10));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,5));//\u6DFB\u52A0\u602A\u7269
		
		
		actions.Add(()=>go.WaitForKillAll());//\u6740\u5149\u6240\u6709\u602A\u7269
		actions.Add(()=>go.WaitForTime(3));
		actions.Add(()=>go.WinEvent());//\u80DC\u5229
		return actions;
	}
	/// <summary>
	/// Ends the chapter. The batch calls give 1 + 10 + 1 + 15 + 5 + 1 = 33 before the bosses and 12
	/// + 1 + 5 + 5 + 1 = 24 after, 57 in all. The three BossGiantSpider steps bring the total to
	/// 60, the AutoChangeStage argument. It unlocks T0009.
	/// </summary>
	public static List<Action> InitLevel_2_5()
	{
		var actions = new List<Action>();
		actions.Add(()=>go.ChangeMaxEnemiesCount(7));//\u6700\u5927\u9519\u8BEF
		actions.Add(()=>go.InitCharStartPoint(_Level_2_5.go));//\u521d\u59cb\u5316\u89D2\u8272
		actions.Add(()=>go.AutoChangeStage(60));//\u9a71\u52a8\u5206\u6570
		actions.Add(()=>go.StartBattle());//\u5f00\u59cb\u6218\u6597
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,10));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Spider,15));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieFog,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		
		// There are three separate boss steps because AddBossToRandomPos takes no count. Changing
		// how many bosses appear means adding or removing whole lines.
		actions.Add(()=>go.AddBossToRandomPos(EnemyStrKey.BossGiantSpider ));//\u6DFB\u52A0BOSS
		actions.Add(()=>go.AddBossToRandomPos(EnemyStrKey.BossGiantSpider ));//\u6DFB\u52A0BOSS
		actions.Add(()=>go.AddBossToRandomPos(EnemyStrKey.BossGiantSpider ));//\u6DFB\u52A0BOSS
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,12));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Spider,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieFog,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		
		
		actions.Add(()=>go.WaitForKillAll());//\u6740\u5149\u6240\u6709\u602A\u7269
		actions.Add(()=>go.WaitForTime(3));
		actions.Add(()=>go.UnlockTower("T0009"));//\u89E3\u9501\u9632\u5FA1\u5854
		actions.Add(()=>go.WinEvent());//\u80DC\u5229
		
		return actions;
	}
	
	#endregion
	
	#region \u7B2C\u4E09\u5173
	
	/// <summary>
	/// Opens the third chapter with AutoChangeStage(55). Single TreeMonsterBagua steps alternate
	/// with TreeMonster, ArmyNormal and ArmyStrong batches: 1 + 9 + 1 + 6 + 1 + 10 + 1 + 10 + 1 +
	/// 10 + 5 = 55. It unlocks T0003.
	/// </summary>
	public static List<Action> InitLevel_3_1()
	{
		var actions = new List<Action>();
		actions.Add(()=>go.ChangeMaxEnemiesCount(6));//\u6700\u5927\u9519\u8BEF
		actions.Add(()=>go.InitCharStartPoint(_Level_3_1.go));//\u521d\u59cb\u5316\u89D2\u8272
		actions.Add(()=>go.AutoChangeStage(55));//\u9a71\u52a8\u5206\u6570
		actions.Add(()=>go.StartBattle());//\u5f00\u59cb\u6218\u6597
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,9));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal,6));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal,10));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,10));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,10));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal,5));//\u6DFB\u52A0\u602A\u7269
		
		
		actions.Add(()=>go.WaitForKillAll());//\u6740\u5149\u6240\u6709\u602A\u7269
		actions.Add(()=>go.WaitForTime(3));
		actions.Add(()=>go.UnlockTower("T0003"));//\u89E3\u9501\u9632\u5FA1\u5854
		actions.Add(()=>go.WinEvent());//\u80DC\u5229
		return actions;
	}
	/// <summary>
	/// Uses the same alternating layout as InitLevel_3_1 with other counts: 1 + 5 + 10 + 1 + 10 + 1
	/// + 10 + 1 + 10 + 1 + 5 + 5 = 60, matching AutoChangeStage(60). It unlocks T0006, the last
	/// UnlockTower step in the file.
	/// </summary>
	public static List<Action> InitLevel_3_2()
	{
		var actions = new List<Action>();
		actions.Add(()=>go.ChangeMaxEnemiesCount(6));//\u6700\u5927\u9519\u8BEF
		actions.Add(()=>go.InitCharStartPoint(_Level_3_2.go));//\u521d\u59cb\u5316\u89D2\u8272
		actions.Add(()=>go.AutoChangeStage(60));//\u9a71\u52a8\u5206\u6570
		actions.Add(()=>go.StartBattle());//\u5f00\u59cb\u6218\u6597
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal,10));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,10));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal,10));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,10));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal,5));//\u6DFB\u52A0\u602A\u7269
		
		
		actions.Add(()=>go.WaitForKillAll());//\u6740\u5149\u6240\u6709\u602A\u7269
		actions.Add(()=>go.WaitForTime(3));
		actions.Add(()=>go.UnlockTower("T0006"));//\u89E3\u9501\u9632\u5FA1\u5854
		actions.Add(()=>go.WinEvent());//\u80DC\u5229
		return actions;
	}
	/// <summary>
	/// Has the same twelve counts as InitLevel_3_2, 60 in all, but uses ZombieGeneral batches in
	/// two of the 10-enemy slots. There is no unlock.
	/// </summary>
	public static List<Action> InitLevel_3_3()
	{
		var actions = new List<Action>();
		actions.Add(()=>go.ChangeMaxEnemiesCount(6));//\u6700\u5927\u9519\u8BEF
		actions.Add(()=>go.InitCharStartPoint(_Level_3_3.go));//\u521d\u59cb\u5316\u89D2\u8272
		actions.Add(()=>go.AutoChangeStage(60));//\u9a71\u52a8\u5206\u6570
		actions.Add(()=>go.StartBattle());//\u5f00\u59cb\u6218\u6597
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieGeneral,10));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,10));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal,10));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieGeneral,10));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal,5));//\u6DFB\u52A0\u602A\u7269
		
		
		actions.Add(()=>go.WaitForKillAll());//\u6740\u5149\u6240\u6709\u602A\u7269
		actions.Add(()=>go.WaitForTime(3));
		actions.Add(()=>go.WinEvent());//\u80DC\u5229
		return actions;
	}
	/// <summary>
	/// Opens with a TreeMonster batch instead of a TreeMonsterBagua, and has limit 7. The counts
	/// are 6 + 1 + 10 + 5 + 1 + 5 + 1 + 5 + 5 + 1 + 5 + 10 + 5 = 60. There is no unlock.
	/// </summary>
	public static List<Action> InitLevel_3_4()
	{
		var actions = new List<Action>();
		actions.Add(()=>go.ChangeMaxEnemiesCount(7));//\u6700\u5927\u9519\u8BEF
		actions.Add(()=>go.InitCharStartPoint(_Level_3_4.go));//\u521d\u59cb\u5316\u89D2\u8272
		actions.Add(()=>go.AutoChangeStage(60));//\u9a71\u52a8\u5206\u6570
		actions.Add(()=>go.StartBattle());//\u5f00\u59cb\u6218\u6597
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,6));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,10));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,10));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieGeneral,5));//\u6DFB\u52A0\u602A\u7269
		
		
		actions.Add(()=>go.WaitForKillAll());//\u6740\u5149\u6240\u6709\u602A\u7269
		actions.Add(()=>go.WaitForTime(3));
		actions.Add(()=>go.WinEvent());//\u80DC\u5229
		return actions;
	}
	/// <summary>
	/// Has limit 9 and one BossWestMan step. The batch calls give 1 + 8 + 1 + 5 + 10 + 1 + 5 + 10 +
	/// 1 + 10 + 1 = 53 before the boss and 4 + 1 + 1 = 6 after, 59 in all. Adding the boss gives
	/// 60.
	/// </summary>
	public static List<Action> InitLevel_3_5()
	{
		var actions = new List<Action>();
		actions.Add(()=>go.ChangeMaxEnemiesCount(9));//\u6700\u5927\u9519\u8BEF
		actions.Add(()=>go.InitCharStartPoint(_Level_3_5.go));//\u521d\u59cb\u5316\u89D2\u8272
		actions.Add(()=>go.AutoChangeStage(60));//\u9a71\u52a8\u5206\u6570
		actions.Add(()=>go.StartBattle());//\u5f00\u59cb\u6218\u6597
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,8));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieGeneral,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,10));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieFog,10));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,10));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		// The boss comes before the last three batch steps. The ZombieGeneral batch and the two
		// TreeMonsterBagua singles follow it in list order.
		actions.Add(()=>go.AddBossToRandomPos(EnemyStrKey.BossWestMan));//\u6DFB\u52A0BOSS
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieGeneral,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		// Two identical consecutive steps. Each is its own request for one TreeMonsterBagua, so
		// together they spawn two.
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		actions.Add(()=>go.WaitForKillAll());//\u6740\u5149\u6240\u6709\u602A\u7269
		actions.Add(()=>go.WaitForTime(3));
		actions.Add(()=>go.WinEvent());//\u80DC\u5229
		return actions;
	}
	#endregion
	
	
	#region \u7B2C\u56DB\u5173
	/// <summary>
	/// From here on, every stage uses limit 10 and AutoChangeStage(60). The batches are 5 + 5 + 3 +
	/// 3 + 4 = 20 followed by eight batches of 5 = 40, for 60 in all. This is the first stage to
	/// use the ZombieFog02 and NormalZombie02 keys.
	/// </summary>
	public static List<Action> InitLevel_4_1()
	{
		var actions = new List<Action>();
		actions.Add(()=>go.ChangeMaxEnemiesCount(10));//\u6700\u5927\u9519\u8BEF
		actions.Add(()=>go.InitCharStartPoint(_Level_4_1.go));//\u521d\u59cb\u5316\u89D2\u8272
		actions.Add(()=>go.AutoChangeStage(60));//\u9a71\u52a8\u5206\u6570
		actions.Add(()=>go.StartBattle());//\u5f00\u59cb\u6218\u6597
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieFog,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieGeneral,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieFog02,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie02,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieFog,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal,5));//\u6DFB\u52A0\u602A\u7269
		
		
		
		actions.Add(()=>go.WaitForKillAll());//\u6740\u5149\u6240\u6709\u602A\u7269
		actions.Add(()=>go.WaitForTime(3));
		actions.Add(()=>go.WinEvent());//\u80DC\u5229
		return actions;
	}
	
	/// <summary>
	/// Has eighteen batches in a repeating 3, 4, 3 pattern, which makes six groups of 10 and 60
	/// enemies in all. There is no boss.
	/// </summary>
	public static List<Action> InitLevel_4_2()
	{
		var actions = new List<Action>();
		actions.Add(()=>go.ChangeMaxEnemiesCount(10));//\u6700\u5927\u9519\u8BEF
		// AutoChangeStage runs before InitCharStartPoint here and in most later stages, the
		// reverse of the earlier chapters. The list order alone decides which of the two runs
		// first.
		actions.Add(()=>go.AutoChangeStage(60));//\u9a71\u52a8\u5206\u6570
		actions.Add(()=>go.InitCharStartPoint(_Level_4_2.go));//\u521d\u59cb\u5316\u89D2\u8272
		actions.Add(()=>go.StartBattle());//\u5f00\u59cb\u6218\u6597
		
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieStrong,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Spider,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Wolf,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieGeneral,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieStrong,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie02,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieFog,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieGeneral,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,3));//\u6DFB\u52A0\u602A\u7269
		
		
		
		actions.Add(()=>go.WaitForKillAll());//\u6740\u5149\u6240\u6709\u602A\u7269
		actions.Add(()=>go.WaitForTime(3));
		actions.Add(()=>go.WinEvent());//\u80DC\u5229
		return actions;
	}
	
	/// <summary>
	/// Uses the same 3, 4, 3 pattern as InitLevel_4_2 with a different mix of keys: still eighteen
	/// batches and 60 enemies.
	/// </summary>
	public static List<Action> InitLevel_4_3()
	{
		var actions = new List<Action>();
		actions.Add(()=>go.ChangeMaxEnemiesCount(10));//\u6700\u5927\u9519\u8BEF
		actions.Add(()=>go.AutoChangeStage(60));//\u9a71\u52a8\u5206\u6570
		actions.Add(()=>go.InitCharStartPoint(_Level_4_3.go));//\u521d\u59cb\u5316\u89D2\u8272
		actions.Add(()=>go.StartBattle());//\u5f00\u59cb\u6218\u6597
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieStrong,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieGeneral,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieFog,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieGeneral,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieGeneral,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Spider,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieStrong,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Spider,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal,3));//\u6DFB\u52A0\u602A\u7269
		
		
		
		actions.Add(()=>go.WaitForKillAll());//\u6740\u5149\u6240\u6709\u602A\u7269
		actions.Add(()=>go.WaitForTime(3));
		actions.Add(()=>go.WinEvent());//\u80DC\u5229
		return actions;
	}
	
	/// <summary>
	/// The pattern breaks once. The counts are 3 + 3 + 4 + 3 + 3 + 4 = 20, then 1 + 2 + 3 + 4 = 10,
	/// then nine more batches of 3, 3, 4 that total 30, for 60 in all.
	/// </summary>
	public static List<Action> InitLevel_4_4()
	{
		var actions = new List<Action>();
		actions.Add(()=>go.ChangeMaxEnemiesCount(10));//\u6700\u5927\u9519\u8BEF
		actions.Add(()=>go.AutoChangeStage(60));//\u9a71\u52a8\u5206\u6570
		actions.Add(()=>go.InitCharStartPoint(_Level_4_4.go));//\u521d\u59cb\u5316\u89D2\u8272
		actions.Add(()=>go.StartBattle());//\u5f00\u59cb\u6218\u6597
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieFog,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieFog,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,4));//\u6DFB\u52A0\u602A\u7269
		// The only TreeMonsterBagua in this stage, spawned through the batch call with a count of
		// 1.
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonsterBagua,1));//\u6DFB\u52A0BOSS
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Spider,2));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Wolf,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieFog,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieStrong,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieGeneral,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Wolf,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal,4));//\u6DFB\u52A0\u602A\u7269
		
		
		
		actions.Add(()=>go.WaitForKillAll());//\u6740\u5149\u6240\u6709\u602A\u7269
		actions.Add(()=>go.WaitForTime(3));
		actions.Add(()=>go.WinEvent());//\u80DC\u5229
		return actions;
	}
	
	/// <summary>
	/// Fifteen batches in the 3, 4, 3 pattern make 50, then comes BossMaster, then three batches of
	/// 3 make 9. That gives 59 plus the boss, 60 in all. This is the first stage to use
	/// ArmyStrong02 and ArmyNormal02.
	/// </summary>
	public static List<Action> InitLevel_4_5()
	{
		var actions = new List<Action>();
		actions.Add(()=>go.ChangeMaxEnemiesCount(10));//\u6700\u5927\u9519\u8BEF
		actions.Add(()=>go.AutoChangeStage(60));//\u9a71\u52a8\u5206\u6570
		actions.Add(()=>go.InitCharStartPoint(_Level_4_5.go));//\u521d\u59cb\u5316\u89D2\u8272
		actions.Add(()=>go.StartBattle());//\u5f00\u59cb\u6218\u6597
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieStrong,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieGeneral,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieFog02,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie02,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieGeneral,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong02,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieGeneral,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong02,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieGeneral,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieStrong,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,3));//\u6DFB\u52A0\u602A\u7269
		// The boss step sits near the end of the list. Like every AddBossToRandomPos call, it
		// passes only a key.
		actions.Add(()=>go.AddBossToRandomPos(EnemyStrKey.BossMaster));//\u6DFB\u52A0BOSS
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal02,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal,3));//\u6DFB\u52A0\u602A\u7269
		
		
		actions.Add(()=>go.WaitForKillAll());//\u6740\u5149\u6240\u6709\u602A\u7269
		actions.Add(()=>go.WaitForTime(3));
		actions.Add(()=>go.WinEvent());//\u80DC\u5229
		return actions;
	}
	#endregion
	
	
	#region \u7B2C\u4E94\u5173
	/// <summary>
	/// Has the same batch sizes as InitLevel_4_1. ZombieFog02 and NormalZombie02 take four of the
	/// 5-enemy slots, giving 20 + 40 = 60. The hero is placed before AutoChangeStage, as in the
	/// earlier chapters.
	/// </summary>
	public static List<Action> InitLevel_5_1()
	{
		var actions = new List<Action>();
		actions.Add(()=>go.ChangeMaxEnemiesCount(10));//\u6700\u5927\u9519\u8BEF
		actions.Add(()=>go.InitCharStartPoint(_Level_5_1.go));//\u521d\u59cb\u5316\u89D2\u8272
		actions.Add(()=>go.AutoChangeStage(60));//\u9a71\u52a8\u5206\u6570
		actions.Add(()=>go.StartBattle());//\u5f00\u59cb\u6218\u6597
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieFog,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieGeneral,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieFog02,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie02,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieFog02,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie02,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieFog02,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie02,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,5));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal,5));//\u6DFB\u52A0\u602A\u7269
		
		
		actions.Add(()=>go.WaitForKillAll());//\u6740\u5149\u6240\u6709\u602A\u7269
		actions.Add(()=>go.WaitForTime(3));
		actions.Add(()=>go.WinEvent());//\u80DC\u5229
		return actions;
	}
	
	/// <summary>
	/// The same nine batches, ZombieStrong through ArmyStrong with sizes 3, 4, 3, 3, 4, 3, 3, 4, 3
	/// = 30, appear twice in a row, giving 2 × 30 = 60.
	/// </summary>
	public static List<Action> InitLevel_5_2()
	{
		var actions = new List<Action>();
		actions.Add(()=>go.ChangeMaxEnemiesCount(10));//\u6700\u5927\u9519\u8BEF
		actions.Add(()=>go.AutoChangeStage(60));//\u9a71\u52a8\u5206\u6570
		actions.Add(()=>go.InitCharStartPoint(_Level_5_2.go));//\u521d\u59cb\u5316\u89D2\u8272
		actions.Add(()=>go.StartBattle());//\u5f00\u59cb\u6218\u6597
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieStrong,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie02,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieFog,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieGeneral,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieStrong,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie02,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieFog,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieGeneral,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,3));//\u6DFB\u52A0\u602A\u7269
		
		actions.Add(()=>go.WaitForKillAll());//\u6740\u5149\u6240\u6709\u602A\u7269
		actions.Add(()=>go.WaitForTime(3));
		actions.Add(()=>go.WinEvent());//\u80DC\u5229
		return actions;
	}
	
	/// <summary>
	/// The first nine batches match InitLevel_5_2 and make 30. The second nine bring in
	/// ArmyStrong02, ArmyNormal02, Spider and ZombieFog02 for another 30, giving 60 in all.
	/// </summary>
	public static List<Action> InitLevel_5_3()
	{
		var actions = new List<Action>();
		actions.Add(()=>go.ChangeMaxEnemiesCount(10));//\u6700\u5927\u9519\u8BEF
		actions.Add(()=>go.AutoChangeStage(60));//\u9a71\u52a8\u5206\u6570
		actions.Add(()=>go.InitCharStartPoint(_Level_5_3.go));//\u521d\u59cb\u5316\u89D2\u8272
		actions.Add(()=>go.StartBattle());//\u5f00\u59cb\u6218\u6597
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieStrong,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie02,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieFog,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieGeneral,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong02,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal02,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Spider,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieStrong,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieFog02,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Spider,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie02,3));//\u6DFB\u52A0\u602A\u7269
		
		actions.Add(()=>go.WaitForKillAll());//\u6740\u5149\u6240\u6709\u602A\u7269
		actions.Add(()=>go.WaitForTime(3));
		actions.Add(()=>go.WinEvent());//\u80DC\u5229
		return actions;
	}
	
	/// <summary>
	/// Uses the same 3, 4, 3 batch sizes as InitLevel_5_3, with eighteen batches and 60 enemies,
	/// but opens with the 02 variant keys.
	/// </summary>
	public static List<Action> InitLevel_5_4()
	{
		var actions = new List<Action>();
		actions.Add(()=>go.ChangeMaxEnemiesCount(10));//\u6700\u5927\u9519\u8BEF
		actions.Add(()=>go.AutoChangeStage(60));//\u9a71\u52a8\u5206\u6570
		actions.Add(()=>go.InitCharStartPoint(_Level_5_4.go));//\u521d\u59cb\u5316\u89D2\u8272
		actions.Add(()=>go.StartBattle());//\u5f00\u59cb\u6218\u6597
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie02,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal02,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong02,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie02,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieFog,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieGeneral,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong02,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal02,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieStrong,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieFog02,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieGeneral,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie02,3));//\u6DFB\u52A0\u602A\u7269
		
		actions.Add(()=>go.WaitForKillAll());//\u6740\u5149\u6240\u6709\u602A\u7269
		actions.Add(()=>go.WaitForTime(3));
		actions.Add(()=>go.WinEvent());//\u80DC\u5229
		return actions;
	}
	
	/// <summary>
	/// Fifteen batches in the 3, 4, 3 pattern make 50, then comes BossEmperor, then three batches
	/// of 3. That gives 59 + 1 = 60, the same layout as InitLevel_4_5.
	/// </summary>
	public static List<Action> InitLevel_5_5()
	{
		var actions = new List<Action>();
		actions.Add(()=>go.ChangeMaxEnemiesCount(10));//\u6700\u5927\u9519\u8BEF
		actions.Add(()=>go.AutoChangeStage(60));//\u9a71\u52a8\u5206\u6570
		actions.Add(()=>go.InitCharStartPoint(_Level_5_5.go));//\u521d\u59cb\u5316\u89D2\u8272
		actions.Add(()=>go.StartBattle());//\u5f00\u59cb\u6218\u6597
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieFog,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieGeneral,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie02,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieFog02,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieStrong,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal02,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong02,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal02,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieStrong,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieFog02,3));//\u6DFB\u52A0\u602A\u7269
		// The boss step sits after the fifteenth batch, so the final three batches follow it in
		// list order.
		actions.Add(()=>go.AddBossToRandomPos(EnemyStrKey.BossEmperor));//\u6DFB\u52A0BOSS
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieGeneral,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie02,3));//\u6DFB\u52A0\u602A\u7269
		
		actions.Add(()=>go.WaitForKillAll());//\u6740\u5149\u6240\u6709\u602A\u7269
		actions.Add(()=>go.WaitForTime(3));
		actions.Add(()=>go.WinEvent());//\u80DC\u5229
		return actions;
	}
	#endregion
	
	
	#region \u7B2C6\u5173
	/// <summary>
	/// The first fifteen batches repeat the 3, 4, 3 pattern for 50, and the last three are 3, 3, 4
	/// for 10, giving 60 in all. GiantSpider is used here as an ordinary batch key, separate from
	/// the BossGiantSpider key given to AddBossToRandomPos.
	/// </summary>
	public static List<Action> InitLevel_6_1()
	{
		var actions = new List<Action>();
		actions.Add(()=>go.ChangeMaxEnemiesCount(10));//\u6700\u5927\u9519\u8BEF
		actions.Add(()=>go.AutoChangeStage(60));//\u9a71\u52a8\u5206\u6570
		actions.Add(()=>go.InitCharStartPoint(_Level_6_1.go));//\u521d\u59cb\u5316\u89D2\u8272
		actions.Add(()=>go.StartBattle());//\u5f00\u59cb\u6218\u6597
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Spider,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie02,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieFog02,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Wolf,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie02,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal02,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Spider,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.GiantSpider,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieStrong,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.GiantSpider,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieGeneral,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie02,4));//\u6DFB\u52A0\u602A\u7269
		
		
		actions.Add(()=>go.WaitForKillAll());//\u6740\u5149\u6240\u6709\u602A\u7269
		actions.Add(()=>go.WaitForTime(3));
		actions.Add(()=>go.WinEvent());//\u80DC\u5229
		return actions;
	}
	
	/// <summary>
	/// Identical to InitLevel_6_1 except the last batch, which spawns 4 GiantSpider instead of 4
	/// NormalZombie02. The total is still 60.
	/// </summary>
	public static List<Action> InitLevel_6_2()
	{
		var actions = new List<Action>();
		actions.Add(()=>go.ChangeMaxEnemiesCount(10));//\u6700\u5927\u9519\u8BEF
		actions.Add(()=>go.AutoChangeStage(60));//\u9a71\u52a8\u5206\u6570
		actions.Add(()=>go.InitCharStartPoint(_Level_6_2.go));//\u521d\u59cb\u5316\u89D2\u8272
		actions.Add(()=>go.StartBattle());//\u5f00\u59cb\u6218\u6597
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Spider,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie02,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieFog02,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Wolf,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie02,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal02,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Spider,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.GiantSpider,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieStrong,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.GiantSpider,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieGeneral,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.GiantSpider,4));//\u6DFB\u52A0\u602A\u7269
		
		
		actions.Add(()=>go.WaitForKillAll());//\u6740\u5149\u6240\u6709\u602A\u7269
		actions.Add(()=>go.WaitForTime(3));
		actions.Add(()=>go.WinEvent());//\u80DC\u5229
		return actions;
	}
	
	/// <summary>
	/// Has the same step list as InitLevel_6_2, key for key and count for count. Only the
	/// InitCharStartPoint argument differs.
	/// </summary>
	public static List<Action> InitLevel_6_3()
	{
		var actions = new List<Action>();
		actions.Add(()=>go.ChangeMaxEnemiesCount(10));//\u6700\u5927\u9519\u8BEF
		actions.Add(()=>go.AutoChangeStage(60));//\u9a71\u52a8\u5206\u6570
		actions.Add(()=>go.InitCharStartPoint(_Level_6_3.go));//\u521d\u59cb\u5316\u89D2\u8272
		actions.Add(()=>go.StartBattle());//\u5f00\u59cb\u6218\u6597
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Spider,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie02,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieFog02,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Wolf,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie02,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal02,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Spider,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.GiantSpider,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieStrong,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.GiantSpider,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieGeneral,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.GiantSpider,4));//\u6DFB\u52A0\u602A\u7269
		
		
		actions.Add(()=>go.WaitForKillAll());//\u6740\u5149\u6240\u6709\u602A\u7269
		actions.Add(()=>go.WaitForTime(3));
		actions.Add(()=>go.WinEvent());//\u80DC\u5229
		return actions;
	}
	
	
	/// <summary>
	/// Also matches InitLevel_6_2 step for step. Only the InitCharStartPoint argument differs.
	/// </summary>
	public static List<Action> InitLevel_6_4()
	{
		var actions = new List<Action>();
		actions.Add(()=>go.ChangeMaxEnemiesCount(10));//\u6700\u5927\u9519\u8BEF
		actions.Add(()=>go.AutoChangeStage(60));//\u9a71\u52a8\u5206\u6570
		actions.Add(()=>go.InitCharStartPoint(_Level_6_4.go));//\u521d\u59cb\u5316\u89D2\u8272
		actions.Add(()=>go.StartBattle());//\u5f00\u59cb\u6218\u6597
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Spider,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie02,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieFog02,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Wolf,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie02,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal02,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Spider,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.GiantSpider,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieStrong,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.GiantSpider,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieGeneral,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.GiantSpider,4));//\u6DFB\u52A0\u602A\u7269
		
		
		actions.Add(()=>go.WaitForKillAll());//\u6740\u5149\u6240\u6709\u602A\u7269
		actions.Add(()=>go.WaitForTime(3));
		actions.Add(()=>go.WinEvent());//\u80DC\u5229
		return actions;
	}
	
	/// <summary>
	/// Fifteen batches ordered 3, 4, 3, 4, 3, 3, 3, 4, 3, 3, 4, 3, 3, 4, 3 make 50, then comes
	/// BossSpiderSiren, then three batches of 3. That gives 60 in all. This is the only list that
	/// calls GameEndEvent.
	/// </summary>
	public static List<Action> InitLevel_6_5()
	{
		var actions = new List<Action>();
		actions.Add(()=>go.ChangeMaxEnemiesCount(10));//\u6700\u5927\u9519\u8BEF
		actions.Add(()=>go.AutoChangeStage(60));//\u9a71\u52a8\u5206\u6570
		actions.Add(()=>go.InitCharStartPoint(_Level_6_5.go));//\u521d\u59cb\u5316\u89D2\u8272
		actions.Add(()=>go.StartBattle());//\u5f00\u59cb\u6218\u6597
		
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Spider,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieFog02,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Wolf,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.GiantSpider,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie02,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyNormal02,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.Spider,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong02,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ArmyStrong,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieStrong,4));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.TreeMonster,3));//\u6DFB\u52A0\u602A\u7269
		// The boss comes after the fifteenth batch, the same place as the bosses in InitLevel_4_5
		// and InitLevel_5_5.
		actions.Add(()=>go.AddBossToRandomPos(EnemyStrKey.BossSpiderSiren));//\u6DFB\u52A0BOSS
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieGeneral,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.NormalZombie,3));//\u6DFB\u52A0\u602A\u7269
		actions.Add(()=>go.AddenemiesToOrderPos(EnemyStrKey.ZombieGeneral,3));//\u6DFB\u52A0\u602A\u7269
		
		actions.Add(()=>go.WaitForKillAll());//\u6740\u5149\u6240\u6709\u602A\u7269
		actions.Add(()=>go.WaitForTime(3));
		// Runs before WinEvent because list order is call order. Swapping these two lines would
		// make WinEvent come first in this stage.
		actions.Add(()=>go.GameEndEvent());//\u7ED3\u675F
		actions.Add(()=>go.WinEvent());//\u80DC\u5229
		return actions;
	}
	#endregion
}
