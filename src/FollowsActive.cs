/*
 * Shows target while at least one enableTargets entry is active and no disableTargets entry is,
 * and hides it otherwise. The check runs in LateUpdate on every third frame, in the editor as well
 * as in play. Null entries in either array are skipped.
 */
using UnityEngine;


/// <summary>
// 按照任意一个指定物体的显隐来控制第三个物体的显隐
// 用于存在debug信息时无法激活粒子的bug
/// </summary>
[ExecuteInEditMode] // 用于编辑器下的绘制
public class FollowsActive : MonoBehaviour {
    public GameObject target;                   // target这个物体可能是非active的！否则跟随的物体只会激活一次
    public GameObject[] enableTargets;             // 需要激活的物体
    public GameObject[] disableTargets;            // 需要不激活的物体

    protected bool actEnable
    {
        get {
            // An empty enableTargets array returns false here, so target is always kept hidden.
            foreach (GameObject go in enableTargets)
            {
                if (go != null && go.activeSelf)
                {
                    return true;
                }
            }
            return false;
        }
    }
    protected bool actDisable
    {
        get
        {
            foreach (GameObject go in disableTargets)
            {
                if (go != null && go.activeSelf)
                {
                    return true;
                }
            }
            return false;
        }
    } 

    void LateUpdate() {
        // The check runs on frames 3, 6, 9 and so on, so a change in the watched objects can take
        // up to two more frames to show on target.
        if(Time.frameCount % 3 == 0)
        Follow();
    }

    void Follow()
    {
        if (target == null)
            return;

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
