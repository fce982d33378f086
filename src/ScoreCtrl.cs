/*
 * Counts play time until GameCtrl reports a win, then plays a result sequence driven by timeParam,
 * the seconds since the win. During the first second it counts up kills and time. During the
 * second it moves the level's copper and experience into the player's totals. After that,
 * CommitRewards commits the rewards, saves the best score and disables this component, so it runs
 * once.
 */
using UnityEngine;

public class ScoreCtrl : MonoBehaviour 
{
    public UILabel labKills;
    public UILabel labTime;

    public UILabel labTotalScore;
    public UILabel labHighestScore;

    public UILabel labLevelCopper;
    public UILabel labLevelExp;

    public UILabel labCopper;
    public UILabel labEXP;

    public GameObject[] activeObjs;
    public GameObject grpLabKey;

    protected float gameTime;
    protected float timeParam;

    /// <summary>
    /// Example: finishing in 120 s gives (500 - 120) * 10 = 3800 points; above 500 s the value goes
    /// negative. An HPPercent of 0.5 adds 2500.
    /// </summary>
    protected int timeScore { get { return (int)((500f - gameTime) * 10); } }
    protected int HPScore { get { return (int)(GameCtrl.self.character.stat.HPPercent * 5000); } }
    protected int totalScore { get { return timeScore + HPScore; } }

    protected GameCtrl gameCtrl;
    protected GUICtrl guiCtrl;

	/// <summary>
	/// Relies on GameCtrl and GUICtrl having set self in their Awake.
	/// </summary>
	void Start ()
    {
        gameCtrl = GameCtrl.self;
        guiCtrl = GUICtrl.self;
	}
	
	void Update ()
    {
        if (!gameCtrl.isWin)
        {
            gameTime += Time.deltaTime;
        }
        else
        {
            timeParam += Time.deltaTime;
            // A single very long frame can jump straight past 2 and skip the one-time setup of the
            // first two phases.
            if (timeParam <= 1)
            {
                CountUpKillsAndTime();
            }
            else if (timeParam <= 2)
            {
                TransferRewards();
            }
            else
            {
                CommitRewards();
            }
        }
	}

    private bool isCountUpStarted;

    private void CountUpKillsAndTime()
    {
        if (!isCountUpStarted)
        {
            AchievementCtrl.RefreshAch(4);
            AchievementCtrl.RefreshAch(5);
            AchievementCtrl.RefreshAch(6);
            AchievementCtrl.RefreshAch(14);
            AchievementCtrl.RefreshAch(15);

            SetActiveEvent(false);
            KMTools.SetActive(grpLabKey, false);

            // Level rewards come from the in-battle GUI labels; the totals shown are GM's values
            // before this level's rewards are added.
            labLevelCopper.text = guiCtrl.labCopper.text;
            labLevelExp.text = guiCtrl.labEXP.text;
            labCopper.text = GM.copperCount.ToString();
            labEXP.text = GM.pointCount.ToString();

            isCountUpStarted = true;

            //超时成就
            AchievementCtrl.curAch.greaterThanTime = (int)gameTime;
            AchievementCtrl.curAch.lessThanTime = (int)gameTime;
            AchievementCtrl.RefreshAch(10);
            AchievementCtrl.RefreshAch(11);
            AchievementCtrl.RefreshAch(12);
            AchievementCtrl.RefreshAch(13);
        }

        // Example: with 40 kills, a timeParam of 0.5 shows 20.
        labKills.text = ((int)Mathf.Lerp(0, guiCtrl.kills, timeParam)) + string.Empty;
        labTime.text = ((int)Mathf.Lerp(0, gameTime, timeParam)) + "s";
    }

    private bool isTransferStarted;
    private void TransferRewards()
    {
        if (!isTransferStarted)
        {
            // Snaps to the exact final values, since the first phase may end short of timeParam 1.
            labTime.text = (int)gameTime + "s";
            labKills.text = guiCtrl.kills + string.Empty;
            labTotalScore.text = totalScore + string.Empty;
            labHighestScore.text = GM.LoadLevelScore() + string.Empty;

            isTransferStarted = true;
        }

        // p runs from 0 to 1. Example: 200 level copper with 1000 held shows 100 and 1100 at p =
        // 0.5.
        float p = (timeParam - 1);
        labLevelExp.text = ((int)Mathf.Lerp(guiCtrl.EXPCount, 0, p)) + string.Empty;
        labLevelCopper.text = ((int)Mathf.Lerp(guiCtrl.copperCount, 0, p)) + string.Empty;
        labCopper.text = ((int)Mathf.Lerp(GM.copperCount, guiCtrl.copperCount + GM.copperCount, p)) + string.Empty;
        labEXP.text = ((int)Mathf.Lerp(GM.pointCount, guiCtrl.EXPCount + GM.pointCount, p)) + string.Empty;
    }

    private void CommitRewards()
    {
        // The rewards are only actually added to GM here.
        GM.ObtainEXP(guiCtrl.EXPCount);
        GM.IncomeCash(guiCtrl.copperCount, 0);

        labLevelCopper.text = "0";
        labLevelExp.text = "0";
        labCopper.text = GM.copperCount.ToString();
        labEXP.text = GM.pointCount.ToString();

        KMTools.SetActive(grpLabKey, true);

        int score = GM.LoadLevelScore();
        // Saved only when strictly higher than the stored score.
        if (score < totalScore)
        {
            GM.SaveLevelScore(totalScore);
        }
        //引导
        if (GM.difficulty == Difficulty.Easy && GM.currentLevelName == GM.newestLevelOfUnlockLevel)
        {
            GM.SavePlotRead(false);
        }

        GM.SavePlayerData();
        SetActiveEvent(true);
        // Disabling stops Update, so the rewards are granted exactly once.
        this.enabled = false;
    }

    private void SetActiveEvent(bool active)
    {
        for (int i = 0; i < activeObjs.Length; i++)
        {
            KMTools.SetActive(activeObjs[i], active);
        }
    }
}
