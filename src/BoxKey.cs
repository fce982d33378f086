/*
 * A key pickup that reacts only after Init. When collected, it disables its collider, adds to the
 * key achievement count, and then moves toward the collector every frame until it arrives or the
 * collector is gone. At that point it calls GUICtrl.KeyEvent and destroys itself.
 */
using UnityEngine;

public class BoxKey : Loot
{
    protected GameObject collectTarget;
    protected float timeParam;
    protected bool isCollect;
    public bool isInit;

    public void Init(Vector3 pos)
    {
        isInit = true;
        transform.position = pos;
    }

    void LateUpdate()
    {
        if (isCollect)
        {
            CollectEffect();
        }

    }

    public override void LootCollectEvent(GameObject target)
    {
        if (isInit)
        {
            // Disabling the collider stops the key being collected a second time while it flies to
            // the collector.
            collider.enabled = false;
            collectTarget = target;
            isCollect = true;
            AchievementCtrl.curAch.boxKeys++;
            AchievementCtrl.RefreshAch(8);
            AchievementCtrl.RefreshAch(9);
        }
    }

    /// <summary>
    /// 收集效果
    /// </summary>
    protected void CollectEffect()
    {
        // If the collector no longer exists, the key is credited right away rather than left in
        // flight.
        if (collectTarget == null)
        {
            GUICtrl.self.KeyEvent();
            Destroy(gameObject);
            return;
        }
        timeParam += Time.deltaTime;
        // The Lerp factor is the time spent collecting, clamped to 1, so after about one second
        // the key snaps onto the target.
        transform.position = Vector3.Lerp(transform.position, collectTarget.transform.position, timeParam);
        if (Vector3.Distance(transform.position, collectTarget.transform.position) < 0.1f)
        {
            GUICtrl.self.KeyEvent();
            Destroy(gameObject);
        }
    }
}
