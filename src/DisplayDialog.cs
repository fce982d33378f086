/*
 * The battle's dialog box: shows a localized line in its label, typed out over frames.
 */
using UnityEngine;

public class DisplayDialog : MonoBehaviour {
	public UILabel label;

	/// <summary>
	/// text is a localization key; a page still typing is replaced by the new one.
	/// </summary>
	public void DisplayText(string text)
	{
		if(label == null)
			label = GetComponentInChildren<UILabel>();
		TypewriterEffect typing = label.GetComponent<TypewriterEffect>();
		if(typing != null)
			Destroy(typing);
		label.text = Localization.instance.Get(text);
		label.gameObject.AddComponent<TypewriterEffect>();
	}
}
