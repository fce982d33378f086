/*
 * Widens panel clip areas, label line widths and sprite x scales for iPhone screens, then removes
 * itself. Nothing happens while isInit is false. When it is true, the first LateUpdate rewrites
 * every listed item and then destroys the component, so the change is applied only once.
 */
using UnityEngine;

public class FitToResolution : MonoBehaviour 
{
	public UIPanel[] panels;
	public UILabel[] labels;
	public UISprite[] sprites;
	public enum MobileDevice
	{
		ipad,
		iphone,
		iphone5
	}
	
	private bool isInit = false;
	
	protected MobileDevice device;
	
	// Use this for initialization
	void Start () {
		
		
	}
	
	// Update is called once per frame
	void LateUpdate () 
	{
		if(!isInit)
		{
			return;
		}

		Vector4 clipRange = new Vector4(0,0,0,0);
		for(int i=0;i<panels.Length;i++)
		{
			clipRange = panels[i].clipRange;
			clipRange.z = FloatChangedWidth(clipRange.z);
			panels[i].clipRange = clipRange;
		}
		
		for(int i=0;i<labels.Length;i++)
		{
			labels[i].lineWidth = IntChangedWidth(labels[i].lineWidth);
		}
		
		Vector3 localScale = Vector3.zero;
		for(int i=0;i<sprites.Length;i++)
		{
			localScale = sprites[i].transform.localScale;
			localScale.x = FloatChangedWidth(localScale.x);
			sprites[i].transform.localScale = localScale;
		}
		
		Destroy(this);
	}


	/// <summary>
	/// Adjusts a width laid out for 1024: it adds 128 for iphone and 332 for iphone5, so 900
	/// becomes 1028 or 1232. Values for ipad pass through unchanged.
	/// </summary>
	float FloatChangedWidth(float value)
	{
		if (device == MobileDevice.iphone)
		{
			value = 1152-(1024-value);
		}
		else if (device == MobileDevice.iphone5)
		{
			value = 1356-(1024-value);
		}

		return value;
	
	}

	int IntChangedWidth(int value)
	{
		if (device == MobileDevice.iphone)
		{
			value = 1152 - (1024 - value);
		}
		else if (device == MobileDevice.iphone5)
		{
			value = 1356 - (1024 - value);
		}

		return value;
		
	}
}
