/*
 * The message box prefab's component, spawned by KMUITools. Show fills the title, body and button
 * labels; with one button only btnYes shows. The buttons send OnYes and OnNo here (UIButtonMessage
 * aimed at this object): the callback hears true or false and the box closes.
 */
using UnityEngine;

public class KMUIMessageBox : MonoBehaviour {

	public delegate void Callback(bool isYes);

	public Callback callback;

	public UILabel labTitle;
	public UILabel labBody;
	public GameObject btnYes;
	public GameObject btnNo;

	public void Show(string title, string body, string ok)
	{
		Show(title, body, ok, string.Empty);
		KMTools.SetActive(btnNo, false);
	}

	public void Show(string title, string body, string yes, string no)
	{
		labTitle.text = title;
		labBody.text = body;
		btnYes.GetComponentInChildren<UILabel>().text = yes;
		btnNo.GetComponentInChildren<UILabel>().text = no;
	}

	void OnYes()
	{
		Answer(true);
	}

	void OnNo()
	{
		Answer(false);
	}

	void Answer(bool isYes)
	{
		if(callback != null)
			callback(isYes);
		Destroy(gameObject);
	}
}
