/*
 * A coin worth count. Init throws it to a random nearby spot with iTween, spins it with a slowing
 * rate, and schedules its removal after 8 seconds. When collected, the removal is cancelled, the
 * collect sound plays once, and the coin moves to the collector the same way a key does. It then
 * calls GUICtrl.CopperEvent with its value and destroys itself.
 */
using UnityEngine;

public class Copper : Loot
{
    public int count;
    public Animation anim;

    protected GameObject collectTarget;
    protected bool isCollect;
    protected float startTime;
    protected bool isInit;
    protected int x;
    protected int z;
    protected float timeParam;

    public float moveTime = 3f;
    float moveParam = 3f;
    protected bool isPlaySound;

    public void Init(int count)
    {
        startTime = Time.time;
        moveParam = moveTime;
        anim.Play();
        this.count = count;
        // The integer range from -3 to 4 gives offsets of -3 to 3 units on each axis.
        x = Random.Range(-3, 4);//随机生成范围
        z = Random.Range(-3, 4);//随机生成范围
        iTween.MoveTo(gameObject, new Vector3(x, 0, z) + transform.position, moveTime);
        iTween.RotateBy(gameObject, iTween.Hash("y", 1, "time", moveTime));
        Invoke("DestoryThis", 8f);//8秒后没被吃掉就销毁
        isInit = true;
    }

    void LateUpdate()
    {
        float delta = Time.time - startTime;
        // Before Init, startTime is 0, so delta is usually past moveTime and no spin happens.
        if (isInit && delta < moveTime)
        {
            // The spin rate is moveParam × 1000 degrees per second, so it starts near 3000 and
            // falls to about 0 as moveParam counts down over moveTime.
            transform.Rotate(new Vector3(0, moveParam * 1000, 0) * Time.deltaTime);
            moveParam -= Time.deltaTime;
        }

        if (isCollect)
        {
            CollectEffect();
        }
    }

    void DestoryThis()
    {
        Destroy(gameObject);
    }

    public override void LootCollectEvent(GameObject target)
    {
        if (isInit)
        {
            collider.enabled = false;
            collectTarget = target;
            isCollect = true;
            // Stops the 8-second removal so the coin is not destroyed while flying to the
            // collector.
            CancelInvoke("DestoryThis");
        }
    }

    /// <summary>
    /// 收集效果
    /// </summary>
    protected void CollectEffect()
    {
        if (!isPlaySound)
        {
            audio.Play();
            isPlaySound = true;
        }
        if (collectTarget == null)
        {
            GUICtrl.self.CopperEvent(count);
            Destroy(gameObject);
            return;
        }
        timeParam += Time.deltaTime;
        transform.position = Vector3.Lerp(transform.position, collectTarget.transform.position, timeParam);
        if (Vector3.Distance(transform.position, collectTarget.transform.position) < 0.1f)
        {
            GUICtrl.self.CopperEvent(count);
            Destroy(gameObject);
        }
    }
}
