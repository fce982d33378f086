/*
 * Fills the HP and MP sliders from the player character. A slider is touched only when its integer
 * value has changed since the last frame.
 */
using UnityEngine;

/// <summary>
/// 设置角色HP，MP的进度条显示
/// </summary>
public class GUICharInfo : MonoBehaviour
{
    protected Char mChar;

    public UISlider HPSpr;
    public UISlider MPSpr;

    protected int previousHP = 0;
    protected int previousMP = 0;

    protected Char playerChar
    {
        get
        {
            if (mChar == null)
            {
                mChar = GameCtrl.self.character;
            }
            return mChar;
        }
    }

    void Start()
    {
        // Reading playerChar here fills mChar, which LateUpdate then uses directly.
        if(playerChar == null)
        {
            Debug.LogError("don't find player");
        }
    }

    void LateUpdate()
    {
        if (previousHP != mChar.stat.HP)
        {
            // The HP bar reads its percentage from baseStat, while the MP bar reads from stat.
            HPSpr.sliderValue = mChar.baseStat.HPPercent;
            previousHP = mChar.stat.HP;
        }
        if (previousMP != mChar.stat.MP)
        {
            MPSpr.sliderValue = mChar.stat.MPPercent;
            previousMP = mChar.stat.MP;
        }
    }
}
