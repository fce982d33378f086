/*
 * Singleton holding the battle popup tweens. comCashOut opens when gold runs short, and
 * notNeedRocover when a potion would restore a stat that is already full.
 */
using UnityEngine;

/// <summary>
/// 管理战斗场景中的购买道具窗口
/// </summary>
public class GUIPopupCtrl : MonoBehaviour
{
    public static GUIPopupCtrl self;

    public UIButtonTween winContinue;
    public UIButtonTween comCashOut;
    public UIButtonTween recSmallHP;
    public UIButtonTween recBigHP;
    public UIButtonTween recSmallMP;
    public UIButtonTween recBigMP;
    public UIButtonTween notNeedRocover;

    void Awake()
    {
        self = this;
    }
}
