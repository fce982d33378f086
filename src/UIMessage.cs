/*
 * A single chat entry with head sprite, name and message, which PlotCtrl clones for each story
 * line.
 */
using UnityEngine;

public class UIMessage : MonoBehaviour {
	public UILabel charName;
	public UISprite charHead;
	public UILabel message;
	
	public void ChangeHead(string spriteName)
	{
		charHead.spriteName = spriteName;
		Vector3 v = charHead.transform.localPosition;
		v.z = -0.1f;
		charHead.transform.localPosition  = v;
		
	}
	
	public void ChangeName(string name)
	{
		charName.text =name;
	}
	
	public void ChangeMessage(string text)
	{
		// The text is a localization key. After it is set, any child UIScaleToWidget is
		// re-initialized to fit the new text.
		message.text = Localization.instance.Get(text);
		
		UIScaleToWidget scaleToWidget = GetComponentInChildren<UIScaleToWidget>();
		if(scaleToWidget != null)
		{
			scaleToWidget.Init();
		}
		
	}
}
