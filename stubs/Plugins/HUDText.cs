// Stand-in for NGUI's HUD Text add-on: HUDText (floating texts such as damage numbers) and HUDRoot
// (the object the HUD pieces hang under).
using System.Collections.Generic;
using UnityEngine;

public class HUDText : MonoBehaviour
{
	public class Entry
	{
		public string text;
		public Color color;
		public float time;  // when it was added
		public float stay;  // seconds it stays before fading
	}

	const float fadeTime = 1f; // seconds a text takes to fade after its stay
	public List<Entry> list = new List<Entry>();

	// Numbers are shown rounded and signed ("+5", "-12").
	public void Add(object obj, Color c, float stayDuration)
	{
		string text;
		if (obj is float || obj is int || obj is double)
		{
			long n = (long)System.Math.Round(System.Convert.ToDouble(obj));
			text = n > 0 ? "+" + n : n.ToString();
		}
		else text = obj == null ? "" : obj.ToString();
		list.Add(new Entry { text = text, color = c, time = Time.time, stay = stayDuration });
	}

	void Update()
	{
		list.RemoveAll(e => Time.time > e.time + e.stay + fadeTime);
	}
}

public class HUDRoot : MonoBehaviour
{
	public static GameObject go;

	void Awake() { go = gameObject; }
}
