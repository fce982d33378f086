/*
 * Supplies TaskInfo objects. GetTaskInfo builds a new instance on every call, filled with a fixed
 * name, fixed content and two link strings whatever npcName is passed. Start and Update do
 * nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class TaskManager : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// 取得相应npc的task
	/// </summary>
	public static TaskInfo GetTaskInfo(string npcName)
	{
		TaskInfo taskInfo = new TaskInfo ();
		taskInfo.npcName = "TaskNPCName(醉道人)";
		taskInfo.taskContent = "Do it .... and  .... so that ....";

		taskInfo.taskLinks = new List<string>();
		taskInfo.taskLinks.Add("Task Item 01.");
		taskInfo.taskLinks.Add("Task Item 02.");
		return taskInfo;
	}
}
