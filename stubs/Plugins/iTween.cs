// Stand-in for iTween (tweening of objects: MoveTo along a point or a path, RotateBy) and iTweenPath
// (named paths placed in a scene). Each tween is a small component updated per frame.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3[] points;  // a move: the polyline it follows, in world space
	Vector3 rotation;  // a turn: degrees over the whole tween
	float time = 1f, elapsed, done;
	bool linear, loop, pingPong, back;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		MoveTo(target, Hash("position", position, "time", time));
	}

	// "position" (Vector3) or "path" (Vector3[], walked from where the object is), "time",
	// "easetype", "looptype" (keys in any case).
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Hashtable h = Clean(args);
		List<Vector3> pts = new List<Vector3> { target.transform.position };
		if (h["path"] is Vector3[]) pts.AddRange((Vector3[])h["path"]);
		else if (h["position"] is Vector3) pts.Add((Vector3)h["position"]);
		else { Debug.LogWarning("iTween.MoveTo: no position or path for " + target.name); return; }
		Launch(target, h).points = pts.ToArray();
	}

	// "amount" (Vector3) or "x"/"y"/"z": whole turns about the object's own axes.
	public static void RotateBy(GameObject target, Hashtable args)
	{
		Hashtable h = Clean(args);
		Vector3 turns = h["amount"] is Vector3 ? (Vector3)h["amount"] : new Vector3(Num(h, "x", 0f), Num(h, "y", 0f), Num(h, "z", 0f));
		Launch(target, h).rotation = turns * 360f;
	}

	static Hashtable Clean(Hashtable args)
	{
		Hashtable h = new Hashtable();
		foreach (DictionaryEntry e in args) h[e.Key.ToString().ToLowerInvariant()] = e.Value;
		return h;
	}

	static float Num(Hashtable h, string key, float otherwise)
	{
		return h.ContainsKey(key) ? System.Convert.ToSingle(h[key]) : otherwise;
	}

	static iTween Launch(GameObject go, Hashtable h)
	{
		iTween t = go.AddComponent<iTween>();
		t.time = Num(h, "time", 1f);
		t.linear = (h["easetype"] ?? "").ToString().ToLowerInvariant() == "linear";
		string loopType = (h["looptype"] ?? "none").ToString().ToLowerInvariant();
		t.loop = loopType == "loop";
		t.pingPong = loopType == "pingpong";
		return t;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float p = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
		float k = linear ? p : (p >= 1f ? 1f : 1f - (float)System.Math.Pow(2, -10 * p)); // ease out
		if (back) k = 1f - k;
		if (points != null) transform.position = PointAt(k);
		else transform.Rotate(rotation * (k - done));
		done = k;
		if (p < 1f) return;
		elapsed = 0f;
		if (pingPong) back = !back;
		else if (loop) done = 0f;
		else Destroy(this);
	}

	Vector3 PointAt(float k)
	{
		float total = 0f;
		for (int i = 1; i < points.Length; i++) total += Vector3.Distance(points[i - 1], points[i]);
		float d = k * total;
		for (int i = 1; i < points.Length; i++)
		{
			float len = Vector3.Distance(points[i - 1], points[i]);
			if (d <= len && len > 0f) return Vector3.Lerp(points[i - 1], points[i], d / len);
			d -= len;
		}
		return points[points.Length - 1];
	}
}

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();
	static readonly List<iTweenPath> paths = new List<iTweenPath>();

	void OnEnable() { paths.Add(this); }
	void OnDisable() { paths.Remove(this); }

	public static Vector3[] GetPath(string requestedName)
	{
		foreach (iTweenPath p in paths)
			if (p != null && string.Equals(p.pathName, requestedName, System.StringComparison.OrdinalIgnoreCase)) return p.nodes.ToArray();
		Debug.LogWarning("iTweenPath: no path named " + requestedName);
		return null;
	}
}
