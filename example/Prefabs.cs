// The host's blank-art building blocks for the scenes it builds: named objects put under their
// parent before any component is added (a scene built under an inactive root wakes, its fields
// set, when the root is activated, as a loaded scene does), NGUI widgets that hold values only,
// buttons (a BoxCollider on the GUI layer, as NGUI widgets have), prefab templates
// (EngineHost.Prefab: kept out of the scene until cloned) and a player's tap.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Prefabs
{
	static readonly Dictionary<string, GameObject> templates = new Dictionary<string, GameObject>();

	public static GameObject Go(string name, GameObject parent, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
			go.transform.localPosition = new Vector3(x, y, 0);
			go.layer = parent.layer;
		}
		return go;
	}

	public static GameObject Hidden(string name, GameObject parent, float x = 0, float y = 0)
	{
		GameObject go = Go(name, parent, x, y);
		go.SetActive(false);
		return go;
	}

	public static T Add<T>(string name, GameObject parent, float x = 0, float y = 0) where T : Component
	{
		return Go(name, parent, x, y).AddComponent<T>();
	}

	public static UILabel Label(string name, GameObject parent, float x = 0, float y = 0)
	{
		return Add<UILabel>(name, parent, x, y);
	}

	// A widget that takes taps: w by h pixels.
	public static GameObject Button(string name, GameObject parent, float x = 0, float y = 0, float w = 60, float h = 30)
	{
		GameObject go = Go(name, parent, x, y);
		go.layer = LayerMask.NameToLayer("GUI");
		go.AddComponent<BoxCollider>().size = new Vector3(w, h, 1);
		return go;
	}

	public static T Button<T>(string name, GameObject parent, float x = 0, float y = 0) where T : Component
	{
		return Button(name, parent, x, y).AddComponent<T>();
	}

	// A button whose click sends function to target (NGUI's UIButtonMessage).
	public static GameObject Message(string name, GameObject parent, GameObject target, string function, float x = 0, float y = 0)
	{
		return Message(Button(name, parent, x, y), target, function);
	}

	public static GameObject Message(GameObject go, GameObject target, string function)
	{
		UIButtonMessage m = go.AddComponent<UIButtonMessage>();
		m.target = target;
		m.functionName = function;
		return go;
	}

	// A button whose click shows (forward) or hides target.
	public static UIButtonTween Tween(GameObject button, GameObject target, bool forward)
	{
		UIButtonTween t = button.AddComponent<UIButtonTween>();
		t.tweenTarget = target;
		t.playForward = forward;
		return t;
	}

	// A prefab template, made (and filled) on first use, then the same one for every scene built.
	public static GameObject Template(string name, System.Action<GameObject> fill = null)
	{
		GameObject p;
		if (!templates.TryGetValue(name, out p))
		{
			templates[name] = p = EngineHost.Prefab(name);
			p.layer = LayerMask.NameToLayer("GUI");
			if (fill != null)
				fill(p);
		}
		return p;
	}

	public static T Template<T>(string name, System.Action<T> fill = null) where T : Component
	{
		return Template(name, p => { T c = p.AddComponent<T>(); if (fill != null) fill(c); }).GetComponent<T>();
	}

	// Gives each unset widget field of c (labels, sprites, sliders, tables) a widget named after
	// it, a child of parent (c's own object if none).
	public static T Widgets<T>(T c, GameObject parent = null) where T : Component
	{
		foreach (FieldInfo f in typeof(T).GetFields())
		{
			bool widget = f.FieldType == typeof(UILabel) || f.FieldType == typeof(UISprite) || f.FieldType == typeof(UISlider) || f.FieldType == typeof(UITable);
			if (widget && f.GetValue(c) == null)
				f.SetValue(c, Go(f.Name, parent ?? c.gameObject).AddComponent(f.FieldType));
		}
		return c;
	}

	// What NGUI's camera sends to the widget under a tap.
	public static void Tap(GameObject go)
	{
		go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}
}
