/*
 * Builds a chat-style story log in a scrolling UITable from a Plot's parallel avatars and messages
 * lists. ShowPlot shows either the first message only, when the newest level's story is unread,
 * with later messages added one per ShowPlotByClickEvent or all at once by SkipCurrentPlot, or the
 * whole story at once. Each path ends with a difficulty selector. Every added entry goes through
 * Refresh, which numbers it and scrolls the panel.
 */
using UnityEngine;


public class PlotCtrl : MonoBehaviour {
	public UITable table;
	public UIScrollBar scrollBar;
	public GameObject tipObj;
	public UIDraggablePanel mDrag;
	
	public UIMessage mesCharPre;
	public UIMessage mesNPCPre;
	public UIMessage mesTitle;
	public GameObject[] tipPre;
	public GameObject selectDifficultyPre;
	
	protected UIMessage previousNPCMess;
	
	public static PlotCtrl self;
	
	/// <summary>
	/// Starts at 1 after ClearTable and goes up by one per added entry, so currentIndex-1 is the
	/// index of the next message not yet shown.
	/// </summary>
	protected int currentIndex = 1;
	
	protected Plot currentPlot;
	
	protected bool isClickEvent;
	
	protected GameObject lastMsg;
	
	private void Awake()
  {
    self = this;
  }
  
	protected void Refresh(GameObject msg)
	{
		lastMsg = msg;
		// The name gets a zero-padded prefix so that name order matches insertion order, e.g. the
		// third entry has currentIndex 4 and gets "004".
		currentIndex ++;
		if(currentIndex<10)
		{
			msg.name = "00"+currentIndex+msg.name;
		}
		else 
		if(currentIndex<100)
		{
			msg.name = "0" + currentIndex+msg.name;
		}
		else
		{
			msg.name = currentIndex+msg.name;
		}
			
		
		table.Reposition();
		
		// The first reset updates the bounds. The anchor then goes to the top (y 1) if the content
		// is taller than the clip area, or to the bottom (y 0) if not, and the second reset
		// applies it.
		mDrag.ResetPosition();
		if(mDrag.bounds.size.y > mDrag.panel.clipRange.w)
		{
			mDrag.relativePositionOnReset = new Vector2(0.5f,1);
		}
		else
		{
			mDrag.relativePositionOnReset = new Vector2(0.5f,0);
		}
		mDrag.ResetPosition();
	}
	
	protected void AutoAddMessage(AvatarSprite avatar,string detail)
	{
		switch(avatar)
		{
			case AvatarSprite.Tip:
				// For Tip entries the message text is an index into tipPre.
				AddTip(int.Parse(detail));
			break;
			
			case AvatarSprite.Title:
				AddTitle(detail);
			break;
			
			case AvatarSprite.avatar_xiaodao:
				AddMessageToChar(detail);
			break;
			
			default:
				// Other avatars are NPCs: the enum name is used as the head sprite name and
				// NameByEnum gives the shown name.
				AddMessageToNPC(avatar.ToString(),NameByEnum(avatar),detail);
			break;
			
		}
	}
	
	protected void AddMessageToNPC(string headName, string npcName, string detail)
	{
		previousNPCMess = KMTools.AddChild<UIMessage>(table.gameObject,mesNPCPre);
		previousNPCMess.ChangeHead(headName);
		previousNPCMess.ChangeMessage(detail);
		previousNPCMess.ChangeName(npcName);
		
		Refresh(previousNPCMess.gameObject);
	}
	
	protected void AddMessageToPreviousNPC(string detail)
	{
		// Clones the last NPC message so it keeps the same head and name.
		UIMessage msg = KMTools.AddChild<UIMessage>(table.gameObject,previousNPCMess);
		msg.ChangeMessage(detail);		
		Refresh(msg.gameObject);
	}
	
	protected void AddMessageToChar(string detail)
	{
		UIMessage msg = KMTools.AddChild<UIMessage>(table.gameObject,mesCharPre);
		msg.ChangeMessage(detail);	
		Refresh(msg.gameObject);
	}
	
	protected void AddTitle(string detail)
	{
		UIMessage msg = KMTools.AddChild<UIMessage>(table.gameObject,mesTitle);
		msg.ChangeMessage(detail);	
		Refresh(msg.gameObject);	
	}
	
	protected void AddTip(int index)
	{
			
		GameObject tip = KMTools.AddGameObj(table.gameObject,tipPre[index]);
							
		Refresh(tip);
	}
	
	protected void AddSelectDifficulty()
	{
		GameObject selectDifficulty = KMTools.AddGameObj(table.gameObject,selectDifficultyPre);
		UIPanel panel = selectDifficulty.GetComponent<UIPanel>();
		// Removes any UIPanel from the selector copy. Clearing isClickEvent stops click stepping.
		if(panel != null)
			Destroy(panel);
		isClickEvent = false;
		Refresh(selectDifficulty);
	}
	
	public void ShowPlot(BtnLevelSelect l)
	{
		ClearTable();
		
		currentPlot = l.plot;
			
		// Step-by-step mode only when this level is the newest one and its story is not marked
		// read.
		if(GM.newestLevelIndex == GM.GetStatLevel(l.levelName).levelIndex && GM.isReadPlot == false)
		{
			if(currentPlot.avatars.Count>0)
				AutoAddMessage(currentPlot.avatars[0],currentPlot.messages[0]);
			KMTools.SetActive(tipObj,true);
			isClickEvent = true;
		}
		else
		{
			ShowAllPlot(l.plot);
			isClickEvent = false;
		}
		
	}
	
	protected void ShowAllPlot(Plot p)
	{
		ClearTable();
		for(int i =0;i<p.avatars.Count;i++)
		{
			AutoAddMessage(p.avatars[i],p.messages[i]);
		}
		
		AddSelectDifficulty();
		
		KMTools.SetActive(tipObj,false);
		
	}
	
	public void SkipCurrentPlot()
	{
		// Carries on from the first message not yet shown, e.g. after two of five messages it adds
		// messages 2 to 4.
		for(int i =currentIndex-1;i<currentPlot.avatars.Count;i++)
		{
			AutoAddMessage(currentPlot.avatars[i],currentPlot.messages[i]);
		}
		
		AddSelectDifficulty();
		
		KMTools.SetActive(tipObj,false);
		GM.SavePlotRead(true);
	}
	
	public void ShowPlotByClickEvent()
	{
		if(isClickEvent)
		{
			// With 3 messages, clicks show index 1 and then 2. When currentIndex reaches 4 the
			// story ends and is marked read.
			if(currentIndex>currentPlot.avatars.Count)
			{
				isClickEvent = false;
				GM.SavePlotRead(true);
				KMTools.SetActive(tipObj,false);
				AddSelectDifficulty();
			}
			else
				AutoAddMessage(currentPlot.avatars[currentIndex-1],currentPlot.messages[currentIndex-1]);
		}
	}
	
	protected void ClearTable()
	{
		scrollBar.scrollValue = 0;
		foreach(Transform t in table.transform)
		{
			// Destroy only happens at the end of the frame, so each child is deactivated first.
			t.gameObject.SetActive(false);
			Destroy(t.gameObject);
		}
		currentIndex = 1;
		table.Reposition();
		mDrag.ResetPosition();
	}
	
	
	protected string NameByEnum(AvatarSprite avatar)
	{
		string s = string.Empty;
		
		// Avatars not listed here get an empty name.
		switch(avatar)
		{
			case AvatarSprite.avatar_xiaodao:
				s = Localization.instance.Get("DSName");
			break;
			
			case AvatarSprite.avatar_HuMei:
				s = Localization.instance.Get("NPCHuMei");
			break;
			
			case AvatarSprite.avatar_Farmer:
				s = Localization.instance.Get("NPCFarmer");
			break;
			
			case AvatarSprite.avatar_Cateran:
				s = Localization.instance.Get("NPCCateran");
			break;
			
			case AvatarSprite.avatar_CateranThin:
				s = Localization.instance.Get("NPCCateranThin");
			break;
			
			case AvatarSprite.avatar_ZombieEmperor:
				s = Localization.instance.Get("NPCZombieEmperor");
			break;
			
			case AvatarSprite.avatar_Master:
				s = Localization.instance.Get("NPCMaster");
			break;
			
			case AvatarSprite.avatar_KingOfMedicine:
				s = Localization.instance.Get("NPCKingOfMedicine");
			break;
			
			case AvatarSprite.avatar_Unknown:
				s = Localization.instance.Get("NPCUnknown");
			break;
			
			case AvatarSprite.avatar_Siren:
				s = Localization.instance.Get("NPCSiren");
			break;
				
		}
		
		return s;
	}
}
