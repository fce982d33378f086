// Stand-in for the NGUI interface kit, core part: widgets (UIWidget, UILabel, UISprite,
// UIFilledSprite), atlas and font assets, UIPanel, BetterList, NGUITools, Localization/UILocalize
// and UICamera. Widgets hold their values; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int depth;

	// Size in the widget's own local space (a sprite is a unit quad scaled by its transform).
	internal virtual Vector2 localSize { get { return new Vector2(1f, 1f); } }

	// Snaps position and scale to whole pixels.
	public virtual void MakePixelPerfect()
	{
		Vector3 p = transform.localPosition, s = transform.localScale;
		transform.localPosition = new Vector3(Round(p.x), Round(p.y), p.z);
		transform.localScale = new Vector3(System.Math.Max(1f, Round(s.x)), System.Math.Max(1f, Round(s.y)), s.z);
	}

	static float Round(float v) { return (float)System.Math.Round(v); }
}

public class UILabel : UIWidget
{
	public string text = "";
	public int lineWidth; // in pixels; 0 = no wrapping

	// Text size in characters by lines (before the transform's scale), wrapped at lineWidth.
	public Vector2 relativeSize
	{
		get
		{
			float scale = transform.localScale.x;
			float max = lineWidth > 0 && scale > 0f ? lineWidth / scale : float.MaxValue;
			float w = 0f, lines = 0f;
			foreach (string line in (text ?? "").Split('\n'))
			{
				lines += System.Math.Max(1f, (float)System.Math.Ceiling(line.Length / max));
				w = System.Math.Max(w, System.Math.Min(line.Length, max));
			}
			return new Vector2(w, lines);
		}
	}

	internal override Vector2 localSize { get { return relativeSize; } }
}

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName = "";

	// No texture here: there are no coordinates to recompute.
	public void UpdateUVs(bool force) { }
}

public class UIFilledSprite : UISprite
{
	float mFill = 1f;
	public float fillAmount { get { return mFill; } set { mFill = Mathf.Clamp01(value); } }
}

public class UIAtlas : MonoBehaviour
{
	public List<string> sprites = new List<string>(); // the atlas' sprite names

	public BetterList<string> GetListOfSprites()
	{
		BetterList<string> list = new BetterList<string>();
		foreach (string s in sprites) list.Add(s);
		return list;
	}
}

public class UIFont : MonoBehaviour { }

public class UIPanel : MonoBehaviour
{
	public Vector4 clipRange; // center x, y and size z, w in the panel's space
	public Transform cachedTransform { get { return transform; } }
}

public class BetterList<T>
{
	readonly List<T> mList = new List<T>();
	public void Add(T item) { mList.Add(item); }
	public T[] ToArray() { return mList.ToArray(); }
}

public static class NGUITools
{
	static AudioSource mSource;

	public static void PlaySound(AudioClip clip)
	{
		if (clip == null) return;
		if (mSource == null) mSource = new GameObject("NGUITools.PlaySound").AddComponent<AudioSource>();
		mSource.clip = clip;
		mSource.Play();
	}

	// "RRGGBB" at offset.
	public static Color ParseColor(string text, int offset)
	{
		return new Color(Hex(text, offset) / 255f, Hex(text, offset + 2) / 255f, Hex(text, offset + 4) / 255f);
	}

	static int Hex(string s, int at) { return System.Convert.ToInt32(s.Substring(at, 2), 16); }

	// A box collider around the object's widgets.
	public static BoxCollider AddWidgetCollider(GameObject go)
	{
		BoxCollider box = go.GetComponent<BoxCollider>();
		if (box == null) box = go.AddComponent<BoxCollider>();
		Bounds b = CalculateBounds(go.transform, go.transform);
		box.center = b.center;
		box.size = new Vector3(b.size.x, b.size.y, 0f);
		return box;
	}

	// Bounds of the enabled widgets under content, in relativeTo's space (content's origin if none).
	internal static Bounds CalculateBounds(Transform relativeTo, Transform content)
	{
		Bounds b = new Bounds(relativeTo.InverseTransformPoint(content.position), Vector3.zero);
		bool any = false;
		foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>())
		{
			if (!w.enabled) continue;
			Vector2 half = w.localSize * 0.5f;
			Vector3 a = relativeTo.InverseTransformPoint(w.transform.TransformPoint(new Vector3(-half.x, -half.y, 0f)));
			Vector3 c = relativeTo.InverseTransformPoint(w.transform.TransformPoint(new Vector3(half.x, half.y, 0f)));
			if (!any) b = new Bounds(a, Vector3.zero);
			b.Encapsulate(a);
			b.Encapsulate(c);
			any = true;
		}
		return b;
	}
}

// Keys and values of the current language, read from Resources/<language>.txt ("key = value" lines).
public class Localization
{
	static Localization mInstance;
	readonly Dictionary<string, string> mDictionary = new Dictionary<string, string>();
	string mLanguage = "";

	public static Localization instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = new Localization();
				string saved = PlayerPrefs.GetString("Language");
				if (!string.IsNullOrEmpty(saved)) mInstance.currentLanguage = saved;
			}
			return mInstance;
		}
	}

	public string currentLanguage
	{
		get { return mLanguage; }
		set
		{
			TextAsset asset = Resources.Load(value) as TextAsset;
			if (asset == null)
			{
				Debug.LogError("Localization: no language file Resources/" + value);
				return;
			}
			mDictionary.Clear();
			foreach (string line in asset.text.Split('\n'))
			{
				int eq = line.IndexOf('=');
				if (eq > 0) mDictionary[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
			}
			mLanguage = value;
			PlayerPrefs.SetString("Language", value);
			foreach (Object o in Object.FindObjectsOfType(typeof(UILocalize))) ((UILocalize)o).Localize();
		}
	}

	public string Get(string key)
	{
		string val;
		return key != null && mDictionary.TryGetValue(key, out val) ? val : key;
	}
}

// Sets its label's text from Localization by key, on start, when the key is set and on a language change.
public class UILocalize : MonoBehaviour
{
	[SerializeField] string mKey;
	bool mStarted;

	public string key { get { return mKey; } set { mKey = value; if (mStarted) Localize(); } }

	void Start() { mStarted = true; Localize(); }

	internal void Localize()
	{
		UILabel label = GetComponent<UILabel>();
		if (label != null && !string.IsNullOrEmpty(mKey)) label.text = Localization.instance.Get(mKey);
	}
}

// The interface camera: reports the collider under a screen point among the layers it sees.
public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 pos { get { return Input.mousePosition; } } // the pointer, as the host sets it
	}

	static readonly List<UICamera> mList = new List<UICamera>();
	public static MouseOrTouch currentTouch = new MouseOrTouch();
	public static RaycastHit lastHit;

	public static Camera currentCamera
	{
		get
		{
			mList.RemoveAll(c => c == null);
			return mList.Count > 0 ? mList[0].GetComponent<Camera>() : null;
		}
	}

	void OnEnable() { mList.Add(this); }
	void OnDisable() { mList.Remove(this); }

	public static bool Raycast(Vector3 inPos, ref RaycastHit hit)
	{
		mList.RemoveAll(c => c == null);
		foreach (UICamera uc in mList)
		{
			Camera cam = uc.GetComponent<Camera>();
			if (cam != null && Physics.Raycast(cam.ScreenPointToRay(inPos), out lastHit, float.PositiveInfinity, cam.cullingMask))
			{
				hit = lastHit;
				return true;
			}
		}
		return false;
	}
}
