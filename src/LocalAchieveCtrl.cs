/*
 * Builds the achievement list once and refreshes its claim buttons on later calls. On the first
 * Init, one UIAchievement row is cloned from achPre under the table for each AchievementCtrl
 * target. Each row gets copper, gold and EXP award entries only when that amount is above zero,
 * then is stored in achsList. Later Init calls reuse those rows and only refresh their buttons by
 * index, and the table is repositioned on either path.
 */
using UnityEngine;
using System.Collections.Generic;

public class LocalAchieveCtrl : MonoBehaviour {

    public UIAchievement achPre;
    public LabelInGroup grpCopperPre;
    public LabelInGroup grpGoldPre;
    public LabelInGroup grpEXPPre;

    public UITable tblAchievement;

    public static LocalAchieveCtrl self;

    protected List<UIAchievement> achsList = new List<UIAchievement>();

    private void Awake()
    {
        self = this;
    }

    public void Init()
    {
        AchievementParam[] achTarget = AchievementCtrl.GetAchTarget;

	    // An empty achsList is the only build trigger, so rows are created once and later calls
	    // walk the existing rows.
	    if(achsList.Count == 0)
        {
            // Init === Generation and Initialization
            for (int i = 0; i < achTarget.Length; i++)
            {
                AchievementParam ach = achTarget[i];
                UIAchievement row = KMTools.AddChild<UIAchievement>(tblAchievement.gameObject, achPre);
                row.Init(ach);

                if (ach.copper > 0)
                {
                    row.AddAward(grpCopperPre, ach.copper);
                }

                if (ach.gold > 0)
                {
                    row.AddAward(grpGoldPre, ach.gold);
                }

                if (ach.EXP > 0)
                {
                    row.AddAward(grpEXPPre, ach.EXP);
                }

                row.ChangeDesc(ach.desc);

                // isDone and isGot are read at the target's index, so both arrays must be at least
                // as long as the target list.
                row.RefreshButton(AchievementCtrl.GetAchState.isDone[i], AchievementCtrl.GetAchState.isGot[i]);
                achsList.Add(row);
            }

        }
        else
        {
            // Refresh Button object's RefreshButton state
            for (int i = 0; i < achsList.Count; i++)
            {
                achsList[i].RefreshButton(AchievementCtrl.GetAchState.isDone[i], AchievementCtrl.GetAchState.isGot[i]);
            }
        }

        // Reposition to Achievement table
        tblAchievement.repositionNow = true;

    }
}
