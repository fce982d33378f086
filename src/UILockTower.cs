/*
 * Shows or hides a tower's lock sprites and keeps the parent UITower's isUnlock flag in step.
 * UITower.OnClick requires that flag before forwarding clicks to UpgradeCtrl. Start finds the
 * parent and the lock sprites. AutoLock then chooses Unlock or Lock from GM's unlocked tower keys.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class UILockTower : MonoBehaviour
{
    public UITower parent;
    public List<UISprite> childs;

    void Start()
    {
        if (parent == null)
        {
            parent = KMTools.FindInParents<UITower>(gameObject);
        }

        // To fetch all UISprite i Get component
        if (childs == null)
        {
            childs = new List<UISprite>();
            foreach (var item in GetComponentsInChildren<UISprite>())
            {
                // Only sprites whose GameObject name contains "lock" are collected; a non-null
                // childs list is kept as assigned.
                if (item.gameObject.name.Contains("lock"))
                {
                    childs.Add(item);
                }
            }
        }
    }

    // Cn: 关闭解锁标识[组：关闭所有Child中包含lock的键值] 设置所属Tower父对象的标志位为可拾取
    public void Unlock()
    {
        foreach (var item in childs)
		{
			item.enabled = false;
        }

        parent.isUnlock = true;
    }

    // Cn: 启用解锁标识[组：开启所有Child中包含lock的键值] 设置所属Tower父对象的标志位为不可拾取
    public void Lock()
    {
        foreach (var item in childs)
        {
            item.enabled = true;
        }

        parent.isUnlock = false;
    }

    // Cn: 自动检测该Tower所属Tower键值是否解锁，[若健值对应的是解锁 理解Unlock 反之Lock]
    public void AutoLock()
    {
        // Null or empty keys are skipped; the first match unlocks and returns, and no match falls
        // through to Lock.
        foreach (var item in GM.unlockTowerStrKey)
        {
            if (!string.IsNullOrEmpty(item) && item == parent.towerStrKey)
            {
				Unlock ();
                return;
            }
        }
        Lock();
        return;
    }
}
