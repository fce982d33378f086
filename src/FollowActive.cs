/*
 * Shows target only while enableTarget is active and disableTarget is not, and hides it otherwise.
 * The check runs in LateUpdate, after other scripts have toggled those objects this frame. Start
 * turns the component off if any of the three references is missing. Only each object's own active
 * flag is compared, and SetActive is called only when target's state has to change.
 */
using UnityEngine;

public class FollowActive : MonoBehaviour {
    public GameObject target;                   // target这个物体可能是非active的！否则跟随的物体只会激活一次
    public GameObject enableTarget;             // 需要激活的物体
    public GameObject disableTarget;            // 需要不激活的物体
    protected bool actEnable
    {
        get { return enableTarget.activeSelf; }
    }
    protected bool actDisable
    {
        get { return disableTarget.activeSelf; }
    } 

    void Start()
    {
        if (target == null || enableTarget == null || disableTarget == null)
        {
            Debug.Log("target is null ");
            this.enabled = false;
        }
    }
    void LateUpdate() {
        Follow();
    }

    void Follow() {

        if (actEnable)
        {
            if (actDisable)
            {
                if (target.activeSelf)
                    KMTools.SetActive(target, false);
            }
            else
            {
                if (!target.activeSelf)
                    KMTools.SetActive(target, true);
            }
        }
        else
        {
            if (target.activeSelf)
                KMTools.SetActive(target, false);
        }
    }
}
