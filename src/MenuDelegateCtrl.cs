using UnityEngine;

/// <summary>
/// Hooks each listed currency label into MenuCtrl's update delegates at start.
/// </summary>
public class MenuDelegateCtrl : MonoBehaviour
{

    public MenuCtrl ctrl;

    public UILabEXP[] labsEXP;
    public UILabGold[] labsGold;
    public UILabCopper[] labsCopper;

    // Add delegate function of each UILabEXP component to REF the amount 

    private void Start()
    {
        // Add the EXP Component Delegate function handle, the UILabGold script will call function
        foreach (var item in labsEXP)
        {
            ctrl.AddDelegateEXPUpdate(item);
        }

        foreach (var item in labsGold)
        {
            ctrl.AddDelegateGoldUpdate(item);
        }

        foreach (var item in labsCopper)
        {
            ctrl.AddDelegateCopperUpdate(item);
        }
    }
}
