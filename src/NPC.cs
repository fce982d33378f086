using UnityEngine;

[RequireComponent(typeof(CharacterHUD))]
public class NPC : MonoBehaviour 
{
    public string NPCName;
    
    public bool isTapEvent;
    private CharacterHUD mHUD;
    private bool isMove;
    private Vector3 targetPos;
    public float moveSpeed = 5f;

    public bool isAuto = true;
    #region Unity默认生命周期
    void Start()
    {
        // NPCs with isAuto set are expected to be set up by whoever creates them, as
        // CreateNPCByName does.
        if(!isAuto) InitNPC();
    }
    void Update()
    {
        Move();
    }
    #endregion
    #region 基本
    /// <summary>
    /// 初始化NPC
    /// </summary>
    public NPC InitNPC()
    {
        mHUD = GetComponent<CharacterHUD>();
        if (mHUD == null)
        {
            mHUD = gameObject.AddComponent<CharacterHUD>();
        }
        mHUD.isAddHPBar = false;
        mHUD.isAddHUD = false;
        mHUD.isAddMPBar = false;
        mHUD.isAddName = false;
        mHUD.isTTLBar = false;
        // An empty name falls back to the GameObject name, the same rule FindNPCPreByName uses for
        // prefabs.
        if (NPCName.Length < 1)
        {
            NPCName = gameObject.name;
        }
        mHUD.charName = NPCName;
        mHUD.InitHUD();
        //如果是点击事件增加碰撞器
        if (isTapEvent && GetComponent<Collider>() == null)
        {
            gameObject.AddComponent<CapsuleCollider>();
            // A tap collider is added only when none exists, and the NPC is put on layer 15.
            gameObject.layer = 15;
        }
        // Registering here makes the NPC findable by name; calling InitNPC twice registers it
        // twice.
        NPCCtrl.self.allNPC.Add(this);
        return this;
    }

    /// <summary>
    /// 移动
    /// </summary>
    /// <param name="toPos">To position.</param>
    public void Move(Vector3 toPos)
    {
        isMove = true;
        targetPos = toPos;
        // The copy at the NPC's own height is used only for facing, so the NPC turns on the
        // horizontal plane while movement still aims at the full targetPos.
        toPos.y = transform.position.y;
        transform.LookAt(toPos);
    }

    /// <summary>
    /// 删除自己
    /// </summary>
    public void DestoryThis()
    {
        // Removal from the list comes before destroying, so lookups never find a destroyed NPC.
        NPCCtrl.self.allNPC.Remove(this);
        Destroy(gameObject);
    }

    /// <summary>
    /// 说话
    /// </summary>
    /// <param name="detail">详细</param>
    public void Speak(string detail)
    {
        Speak(detail, 3f);
    }

    /// <summary>
    /// 说话
    /// </summary>
    /// <param name="detail">详细</param>
    /// <param name="desTime">销毁时间</param>
    public void Speak(string detail, float desTime)
    {
        if (mHUD != null)
        {
            mHUD.Speak(detail, desTime);
        }
    }
    /// <summary>
    /// 删除说话信息
    /// </summary>
    public void DelSpeak()
    {
        // Unlike Speak, this does not check mHUD and assumes InitNPC has run.
        mHUD.DelSpeak();
    }
    #endregion

    #region 内部实现

    /// <summary>
    /// 移动
    /// </summary>
    private void Move()
    {
        if (isMove)
        {
            animation.Play("walk");
            transform.position = Vector3.MoveTowards(transform.position, targetPos, Time.deltaTime * moveSpeed);
            // Arrival is within 1 unit, not an exact match.
            if (Vector3.Distance(transform.position, targetPos) < 1f)
            {
                isMove = false;
            }
        }
        else
        {
            animation.Play("idle");
        }
    }

    #endregion

    #region 外部
    /// <summary>
    /// 是否正在移动
    /// </summary>
    /// <returns><c>true</c>, if moving, <c>false</c> otherwise.</returns>
    public bool IsMove()
    {
        return isMove;
    }
    #endregion
}
