/*
 * Registry for NPCs, reached through the static self set in Awake. It creates NPCs from the prefab
 * array by name and finds live NPCs in allNPC. NPC.InitNPC adds to allNPC, and NPC.DestoryThis
 * removes from it. The other lookups depend on that.
 */
using UnityEngine;
using System.Collections.Generic;

public class NPCCtrl : MonoBehaviour
{
    /// <summary>
    /// Set on each Awake, so if there are several instances the last one to wake becomes self.
    /// </summary>
    public static NPCCtrl self;
    public NPC[] NPCPre;
    public List<NPC> allNPC;

    void Awake()
    {
        self = this;
    }

    NPC FindNPCPreByName(string name)
    {
        for (int i = 0; i < NPCPre.Length; i++)
        {
            if (NPCPre[i].NPCName == name)
            {
                return NPCPre[i];
            }
            // A prefab with an empty NPCName matches on its GameObject name instead, the same
            // fallback InitNPC uses. The first match in array order wins.
            if (NPCPre[i].NPCName.Length < 1 && NPCPre[i].gameObject.name == name)
            {
                return NPCPre[i];
            }
        }
        return null;
    }
    /// <summary>
    /// 根据名字创建NPC
    /// </summary>
    /// <returns>The NPC by name.</returns>
    /// <param name="name">名称.</param>
    public NPC CreateNPCByName(string name, Vector3 pos)
    {
        NPC prefab = FindNPCPreByName(name);
        if (prefab != null)
        {
            NPC n = KMTools.AddChild(gameObject, prefab, true, false);
            // InitNPC registers the new NPC in allNPC, so FindNPCByName can find it right after
            // creation.
            n.InitNPC();
            n.transform.position = pos;
            return n;
        }
        return null;
    }

    /// <summary>
    /// 根据名称查找NPC
    /// </summary>
    /// <returns>存在的NPC</returns>
    /// <param name="name">名称.</param>
    public NPC FindNPCByName(string name)
    {
        for (int i = 0; i < allNPC.Count; i++)
        {
            // Returns the earliest registered NPC with that name; later duplicates are never
            // returned.
            if (allNPC[i].NPCName == name)
            {
                return allNPC[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 移除NPC
    /// </summary>
    /// <param name="name">名称.</param>
    public void RemoveNPC(string name)
    {
        NPC npc = FindNPCByName(name);
        if (npc != null)
        {
            npc.DestoryThis();
        }
    }

    /// <summary>
    /// 某NPC是否在移动
    /// </summary>
    /// <returns><c>true</c>, if moving, <c>false</c> otherwise.</returns>
    /// <param name="name">名称.</param>
    public bool NPCIsMoving(string name)
    {
        // The name must belong to a live NPC, because the lookup result is used without a check.
        return FindNPCByName(name).IsMove();
    }
}
