using UnityEngine;

/// <summary>
/// Clicking the hero icon switches the upgrade panel to the hero.
/// </summary>
[ExecuteInEditMode]
public class UICharIcon : MonoBehaviour
{

    protected UpgradeCtrl ctrl;

    private void Start()
    {
        if (ctrl == null)
        {
            ctrl = UpgradeCtrl.self;
        }
    }

    // Del event: Get the instance of UpgradeCtrl => call UpgradeCtrl instance BtnUIChar function 
    private void OnClick()
    {
        // ctrl is set in Start, so a click before Start runs would find it null.
        ctrl.BtnUIChar();
    }
}
