// Stand-in for the NGUI interface kit, controls and layout: UISlider, UIScrollBar, UITable, UIGrid,
// UIDraggablePanel, SpringPanel, UIDragCamera, UIDraggableCamera, UIButtonMessage, UIButtonTween,
// TweenScale, TypewriterEffect, SpinWithMouse and DragObject.
using System.Collections.Generic;
using UnityEngine;

public class UISlider : MonoBehaviour
{
	[SerializeField] float mValue = 1f;
	public float sliderValue { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}

public class UIScrollBar : MonoBehaviour
{
	[SerializeField] float mValue;
	public float scrollValue { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}

// Lays its active children out in rows of `columns` cells (0 = one row), each cell as big as the
// widgets it holds, going right and down.
public class UITable : MonoBehaviour
{
	public int columns = 1;
	public bool repositionNow;

	void Start() { Reposition(); }

	void LateUpdate()
	{
		if (repositionNow) { repositionNow = false; Reposition(); }
	}

	public void Reposition()
	{
		List<Transform> list = UIGrid.ActiveChildren(transform);
		int cols = columns > 0 ? columns : System.Math.Max(1, list.Count);
		Bounds[] b = new Bounds[list.Count];
		float[] colW = new float[cols], rowH = new float[list.Count / cols + 1];
		for (int i = 0; i < list.Count; i++)
		{
			b[i] = NGUITools.CalculateBounds(transform, list[i]);
			colW[i % cols] = System.Math.Max(colW[i % cols], b[i].size.x);
			rowH[i / cols] = System.Math.Max(rowH[i / cols], b[i].size.y);
		}
		float y = 0f;
		for (int i = 0; i < list.Count; i++)
		{
			float x = 0f;
			for (int c = 0; c < i % cols; c++) x += colW[c];
			if (i > 0 && i % cols == 0) y -= rowH[i / cols - 1];
			Vector3 p = list[i].localPosition;
			list[i].localPosition = new Vector3(p.x + x - b[i].min.x, p.y + y - b[i].max.y, p.z);
		}
	}
}

// Places its active children on fixed cells along one line, left to right.
public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
	public bool repositionNow;

	void Start() { Reposition(); }

	void LateUpdate()
	{
		if (repositionNow) { repositionNow = false; Reposition(); }
	}

	public void Reposition()
	{
		List<Transform> list = ActiveChildren(transform);
		for (int i = 0; i < list.Count; i++)
			list[i].localPosition = new Vector3(i * cellWidth, 0f, list[i].localPosition.z);
	}

	internal static List<Transform> ActiveChildren(Transform parent)
	{
		List<Transform> list = new List<Transform>();
		foreach (Transform t in parent) if (t.gameObject.activeSelf) list.Add(t);
		return list;
	}
}

// A clipped panel whose content (its children) scrolls along the axes where scale is not zero.
public class UIDraggablePanel : MonoBehaviour
{
	public Vector3 scale = new Vector3(0f, 1f, 0f);
	public Vector2 relativePositionOnReset = Vector2.zero; // 0 = content's top/left edge at the clip's
	public Vector3 currentMomentum = Vector3.zero;

	public UIPanel panel { get { return GetComponent<UIPanel>(); } }

	// The content's bounds in the panel's space.
	public Bounds bounds { get { return NGUITools.CalculateBounds(transform, transform); } }

	// Scrolls the content to relativePositionOnReset, keeping the clip area still on screen.
	public void ResetPosition()
	{
		UIPanel p = panel;
		if (p == null) return;
		Bounds b = bounds;
		Vector4 clip = p.clipRange;
		Vector3 d = Vector3.zero;
		if (scale.x != 0f) d.x = Mathf.Lerp(b.min.x + clip.z * 0.5f, b.max.x - clip.z * 0.5f, relativePositionOnReset.x) - clip.x;
		if (scale.y != 0f) d.y = Mathf.Lerp(b.max.y - clip.w * 0.5f, b.min.y + clip.w * 0.5f, relativePositionOnReset.y) - clip.y;
		transform.localPosition = transform.localPosition - d;
		clip.x += d.x;
		clip.y += d.y;
		p.clipRange = clip;
		currentMomentum = Vector3.zero;
	}
}

// Eases a panel's position to a target; the clip area moves the other way so it stays in place.
public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10f;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}

	void Update()
	{
		Vector3 before = transform.localPosition;
		Vector3 after = Vector3.Lerp(before, target, Mathf.Clamp01(strength * Time.deltaTime));
		if (Vector3.Distance(after, target) < 0.01f) { after = target; enabled = false; }
		transform.localPosition = after;
		UIPanel p = GetComponent<UIPanel>();
		if (p != null)
		{
			Vector4 clip = p.clipRange;
			clip.x -= after.x - before.x;
			clip.y -= after.y - before.y;
			p.clipRange = clip;
		}
	}
}

// On a widget: drags move the draggable camera.
public class UIDragCamera : MonoBehaviour
{
	public UIDraggableCamera draggableCamera;

	void OnDrag(Vector2 delta)
	{
		if (draggableCamera != null) draggableCamera.Drag(delta);
	}
}

public class UIDraggableCamera : MonoBehaviour
{
	public Vector2 scale = new Vector2(1f, 0f);

	public void Drag(Vector2 delta)
	{
		transform.localPosition = transform.localPosition - new Vector3(delta.x * scale.x, delta.y * scale.y, 0f);
	}
}

// On a click, sends functionName (with this button's object) to target, or to its own object.
public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		if (!enabled || string.IsNullOrEmpty(functionName)) return;
		GameObject go = target != null ? target : gameObject;
		go.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

// Shows its target (or itself) when played forward and hides it when played back.
public class UIButtonTween : MonoBehaviour
{
	public GameObject tweenTarget;
	public bool playForward = true; // the direction it plays (false: reversed, Play(true) plays back)

	void OnClick()
	{
		if (enabled) Play(true);
	}

	public void Play(bool forward)
	{
		GameObject go = tweenTarget != null ? tweenTarget : gameObject;
		go.SetActive(forward == playForward);
	}
}

// Scales its object from `from` to `to` over duration, once.
public class TweenScale : MonoBehaviour
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;
	public float duration = 1f;
	float mTime;

	void OnEnable() { mTime = 0f; }

	void Update()
	{
		mTime += Time.deltaTime;
		float f = duration > 0f ? mTime / duration : 1f;
		if (f >= 1f) { f = 1f; enabled = false; }
		transform.localScale = Vector3.Lerp(from, to, f);
	}
}

// Types its label's text over frames, charsPerSecond, then removes itself. Stops when someone else
// sets the text.
public class TypewriterEffect : MonoBehaviour
{
	public int charsPerSecond = 40;
	UILabel mLabel;
	string mText, mShown;
	float mTime;

	void Update()
	{
		if (mLabel == null)
		{
			mLabel = GetComponent<UILabel>();
			if (mLabel == null) { Destroy(this); return; }
			mText = mLabel.text ?? "";
			mShown = mLabel.text = "";
		}
		else if (mLabel.text != mShown) { Destroy(this); return; }
		mTime += Time.deltaTime;
		int n = System.Math.Min(mText.Length, (int)(mTime * charsPerSecond));
		mShown = mLabel.text = mText.Substring(0, n);
		if (n >= mText.Length) Destroy(this);
	}
}

// Turns target (or itself) about its up axis as the pointer drags across it.
public class SpinWithMouse : MonoBehaviour
{
	public Transform target;
	public float speed = 1f;

	void OnDrag(Vector2 delta)
	{
		Transform t = target != null ? target : transform;
		t.Rotate(new Vector3(0f, -0.5f * delta.x * speed, 0f));
	}
}

// Base of draggable icons: the transform a drag carries (the subclass handles the drag itself).
public class DragObject : MonoBehaviour
{
	public Transform target;
}
