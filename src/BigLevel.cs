/*
 * Sets which levels of a chapter are playable and feeds achievements. A level opens when every
 * earlier one has a nonzero Easy score, and the newest open level and its index among all levels
 * (data/level's levelIndex, as PlotCtrl compares it) go into GM.
 */
using UnityEngine;

public class BigLevel : MonoBehaviour {
	public bool isUnlockAll;
	public BtnLevelSelect[] smallLevel;

	public void Init(){
        AchievementCtrl.InitByMenuStart();
		isUnlockAll = true;
		
		smallLevel[0].Unlock();
        GM.newestLevelOfUnlockLevel = smallLevel[0].levelName;
        GM.newestLevelIndex = smallLevel[0].stat.levelIndex;
		// Easy scores of 80, 50, 0, 0 open levels 1 to 3 and lock level 4; the newest is the
		// third, index 3.
		for(int i = 1;i <= smallLevel.Length;i++){
			if(isUnlockAll){
				GM.newestLevelOfUnlockLevel = smallLevel[i-1].levelName;
                GM.newestLevelIndex = smallLevel[i-1].stat.levelIndex;
			}
            if (isUnlockAll == false && i != smallLevel.Length)
            {
                smallLevel[i].Lock();
            }else if(GM.GetLevelScore(smallLevel[i-1].levelName,Difficulty.Easy.ToString()) == 0){
				isUnlockAll = false;//如果这个不为0  全解锁
				if(i != smallLevel.Length){
					smallLevel[i].Lock();
					}
			}
			else{
				if(i != smallLevel.Length)
				{smallLevel[i].Unlock();}
			}
		}
        #region timing
        foreach (BtnLevelSelect item in smallLevel)
        {
            if (item.IsDoneHard)
            {
                // Adds to the existing count rather than resetting it.
                AchievementCtrl.curAch.hardLevels++;
            }
        }
        AchievementCtrl.curAch.levels = GM.newestLevelIndex;
        AchievementCtrl.RefreshAch(3);
        AchievementCtrl.RefreshAch(7);
        AchievementCtrl.RefreshAch(21);
        AchievementCtrl.RefreshAch(22);
        AchievementCtrl.RefreshAch(23);
#endregion  
	}
	
	public void KMDebug(){
		// SaveLevelScore takes only the score, so GM.difficulty and GM.currentLevelName are set
		// before each save; the last level gets no Hard score.
		for(int i = 0;i < smallLevel.Length;i++){
			
			GM.difficulty = Difficulty.Easy;
			GM.currentLevelName = smallLevel[i].levelName;
			GM.SaveLevelScore(100);
			
			GM.difficulty = Difficulty.Normal;
			GM.SaveLevelScore(100);
			
			GM.difficulty = Difficulty.Hard;
			if(i != smallLevel.Length -1)//最后一个不解锁
			{
				GM.SaveLevelScore(100);
			}
		}
	}
}
