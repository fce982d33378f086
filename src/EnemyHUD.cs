/*
 * An enemy health bar and floating damage text that follow the character. InitHUD attaches them
 * through hudCtrl. DisplayHP opens a two-second window in which ChangeHP keeps the bar visible and
 * in sync with HP. ShowUnderAttackHUD pops up the amount.
 */
using UnityEngine;

public class EnemyHUD : CharacterHUD
{
    private float timeParam;

    public override void InitHUD()
    {
        // Without a HUD root or controller the component removes itself.
        if (HUDRoot.go == null || hudCtrl == null)
        {
            print("hud not find");
            Destroy(this);
            return;
        }

        // mChar stays unset when there is no LifeBody, yet ChangeHP reads mChar.baseStat.
        if (GetComponent<LifeBody>() != null) mChar = GetComponent<LifeBody>();


        if (HUDPos != null)
        {
            followChar = hudCtrl.AddFollow();
            followChar.Init(HUDPos);
            followChar.gameObject.name = "hud_" + gameObject.name;


            grid = followChar.grid;

            HPBar = hudCtrl.AddHPBar(grid.gameObject).GetComponent<UISlider>();
            // mText is only created when isAddHUD is set; ShowUnderAttackHUD does nothing without
            // it.
            if (isAddHUD)
                mText = hudCtrl.AddTxtHUD(grid.gameObject).mText;

        }
        else Debug.LogError("hudpos is null", gameObject);

        // isInit is set even when HUDPos is missing; in that case HPBar and mText stay null and
        // the other methods return early.
        isInit = true;
    }

    /// <summary>
    /// Each call with true restarts the two-second visibility window.
    /// </summary>
    public override void DisplayHP(bool isDisplay = true)
    {
        if (isInit)
        {
            isDisplayHP = isDisplay;
            if (isDisplayHP)
                timeParam = Time.time;
        }
    }

    protected override void ChangeHP()
    {
        if (HPBar == null)
            return;
        if (!isDisplayHP)
        {
            if (HPBar.gameObject.activeSelf)
            {
                KMTools.SetActive( HPBar.gameObject, false);
            }
            return;
        }
        else if (!HPBar.gameObject.activeSelf)
        {
            KMTools.SetActive( HPBar.gameObject, true);
        }
        HPBar.sliderValue = mChar.baseStat.HPPercent;
        // The bar stays up 2 s after the last DisplayHP(true), then hides on the next call.
        if (Time.time > timeParam + 2.0f) isDisplayHP = false;
    }

    public override void ShowUnderAttackHUD(float atk)
    {
        if (mText == null)
            return;

        // Damage is negated, so a hit of 12 shows as -12 in the parsed hex colour. Zero or
        // negative input shows in green.
        atk = -atk;
        if (atk < 0)
        {
            mText.Add(atk, NGUITools.ParseColor("FFD39B", 0), 0f);
        }
        else
        {
            mText.Add(atk, Color.green, 0f);
        }
    }
}
