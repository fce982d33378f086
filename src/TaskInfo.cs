/*
 * Plain data holder for an NPC task: the NPC name, the task text and a list of linked task
 * strings.
 */
using UnityEngine;
using System.Collections.Generic;

public class TaskInfo
{
	
	public TaskInfo()
	{
	}

	/// <summary>
	/// npc的名字
	/// </summary>
	public string npcName;
	/// <summary>
	/// 任务的内容他说明细节
	/// </summary>
	public string taskContent;
	
	/// <summary>
	/// 多个任务连接
	/// </summary>
	public List<string> taskLinks;
}
