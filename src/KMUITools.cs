/*
 * Spawns NGUI message boxes under uiParentObj, reached through a lazily found scene instance. The
 * two overloads differ only in showing one button or a yes/no pair.
 */
using UnityEngine;

//GUI的各种调用方法
public class KMUITools : MonoBehaviour {
	
	public GameObject msgBoxPrefab;
	
	public GameObject uiParentObj;
	
	private static KMUITools instance;
 
    /// <summary>
    /// Searches the scene only while no instance is cached; when none exists it logs an error and
    /// returns null.
    /// </summary>
    public static KMUITools Instance{
        get{
           if (instance==null){
              instance = (KMUITools) FindObjectOfType(typeof(KMUITools));}
           if (!instance){
              Debug.LogError("GameController could not find itself!");}          
           return instance;
        }
     }
	
	public void ShowMessageBox(string title,string body,string ok,KMUIMessageBox.Callback callback)
	{
		GameObject msgbox = KMTools.AddGameObj(uiParentObj,msgBoxPrefab,true);
		// Keeps x and y but sets z to -500, separating the box in depth from the rest of the UI.
		msgbox.transform.localPosition = new Vector3(msgbox.transform.localPosition.x,msgbox.transform.localPosition.y,-500);
        KMUIMessageBox messageBox = msgbox.GetComponent<KMUIMessageBox>();
        if (messageBox != null)
        {
            // The callback is set before Show. If the prefab has no KMUIMessageBox, the spawned
            // object stays but shows nothing.
            messageBox.callback = callback;
            messageBox.Show(title, body, ok);
        }
	}
	
	public void ShowMessageBox(string title,string body,string yes,string no,KMUIMessageBox.Callback callback)
	{
		GameObject msgbox = KMTools.AddGameObj(uiParentObj,msgBoxPrefab,true);
		msgbox.transform.localPosition = new Vector3(msgbox.transform.localPosition.x,msgbox.transform.localPosition.y,-500);
        KMUIMessageBox messageBox = msgbox.GetComponent<KMUIMessageBox>();
        if (messageBox != null)
        {
            messageBox.callback = callback;
            messageBox.Show(title, body, yes,no);
        }
	}

}
