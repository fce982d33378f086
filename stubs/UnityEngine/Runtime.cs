// Stand-in for the Unity engine: the player loop inside (life cycle, messages by reflection, invokes, coroutines, destroy, clone, scenes).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal sealed class Invocation
	{
		internal MonoBehaviour owner;
		internal string method;
		internal float at, rate;
	}

	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static float time, timeScale = 1f;
		internal static int frame;
		internal static string level = "", pendingLevel;
		internal static AsyncOperation pendingOp;
		const float Eps = 1e-4f;
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

		internal static bool IsAsset(GameObject g)
		{
			for (Transform t = g.transform; t != null; t = t.par) if (t.go.asset) return true;
			return false;
		}

		internal static List<GameObject> Tree(GameObject g)
		{
			var list = new List<GameObject> { g };
			for (int i = 0; i < list.Count; i++) foreach (Transform k in list[i].transform.kids) list.Add(k.go);
			return list;
		}

		// the objects in the scene now (a snapshot: callers may create or destroy)
		internal static IEnumerable<GameObject> Live() { return objects.ToArray().Where(g => !g.dead && g.live); }

		internal static List<Behaviour> Behaviours()
		{
			var list = new List<Behaviour>();
			foreach (GameObject g in Live()) foreach (Component c in g.comps.ToArray()) if (c is Behaviour b) list.Add(b);
			return list;
		}

		// ---- life cycle ----
		internal static void Wake(Behaviour b)
		{
			if (!b.awoken) { b.awoken = true; Message(b, "Awake"); }
			if (b.en && !b.onEnabled && !b.dead && b.go.live) { b.onEnabled = true; Message(b, "OnEnable"); }
		}

		static void Sleep(Behaviour b)
		{
			if (!b.onEnabled) return;
			b.onEnabled = false;
			Message(b, "OnDisable");
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (b.dead || b.go == null || !b.go.live) return;
			if (b.en) Wake(b); else Sleep(b);
		}

		internal static void Refresh(GameObject g)
		{
			foreach (GameObject x in Tree(g))
			{
				bool now = !x.dead && x.activeInHierarchy && !IsAsset(x);
				if (now == x.live) continue;
				x.live = now;
				foreach (Component c in x.comps.ToArray())
				{
					if (x.live != now) break;
					if (!(c is Behaviour b) || b.dead) continue;
					if (now) Wake(b);
					else
					{
						Sleep(b);
						foreach (Coroutine r in routines) if (r.owner == b) r.done = true;
					}
				}
			}
		}

		internal static void Phase(string name)
		{
			foreach (Behaviour b in Behaviours())
				if (b is MonoBehaviour m && !m.dead && m.started && m.en && m.go.live) Message(m, name);
		}

		internal static void RunStarts()
		{
			foreach (Behaviour b in Behaviours())
				if (!b.dead && b.awoken && !b.started && b.en && b.go.live)
				{
					b.started = true;
					// as Unity does, each script hears OnApplicationPause(false) once as it starts
					if (b is MonoBehaviour m) Call(m, "OnApplicationPause", false, true, out object r);
					Message(b, "Start");
				}
		}

		// ---- messages ----
		static MethodInfo[] Methods(Type t, string name)
		{
			if (methods.TryGetValue((t, name), out MethodInfo[] ms)) return ms;
			ms = new MethodInfo[0];
			for (Type x = t; x != null && x.Assembly != typeof(Engine).Assembly; x = x.BaseType)
			{
				ms = x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.ContainsGenericParameters).ToArray();
				if (ms.Length > 0) break;
			}
			return methods[(t, name)] = ms;
		}

		// Calls the method of that name on the behaviour; false when it has none.
		internal static bool Call(MonoBehaviour m, string name, object arg, bool hasArg, out object result)
		{
			result = null;
			MethodInfo[] ms = Methods(m.GetType(), name);
			MethodInfo zero = ms.FirstOrDefault(x => x.GetParameters().Length == 0);
			MethodInfo one = ms.FirstOrDefault(x => x.GetParameters().Length == 1 && (arg == null || x.GetParameters()[0].ParameterType.IsInstanceOfType(arg)));
			MethodInfo mi = hasArg ? one ?? zero : zero ?? one;
			if (mi == null) return false;
			object[] args = new object[0];
			if (mi == one)
			{
				Type pt = one.GetParameters()[0].ParameterType;
				args = new[] { arg ?? (pt.IsValueType ? Activator.CreateInstance(pt) : null) };
			}
			try { result = mi.Invoke(m, args); }
			catch (TargetInvocationException e) { Report(e.InnerException ?? e); }
			return true;
		}

		internal static void Report(Exception e)
		{
			EngineHost.exceptions.Add(e);
			Debug.LogError(e.ToString());
		}

		static void Message(Behaviour b, string name)
		{
			if (b is MonoBehaviour m && Call(m, name, null, false, out object r) && r is IEnumerator e) StartRoutine(m, e);
		}

		internal static void Send(IEnumerable<GameObject> targets, string name, object arg, bool hasArg, SendMessageOptions options)
		{
			bool any = false;
			foreach (GameObject g in targets)
			{
				if (g.dead || !g.live) continue;
				foreach (Component c in g.comps.ToArray())
					if (c is MonoBehaviour m && !m.dead && Call(m, name, arg, hasArg, out object r))
					{
						any = true;
						if (r is IEnumerator e) StartRoutine(m, e);
					}
			}
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		// ---- invokes and coroutines ----
		internal static void AddInvoke(MonoBehaviour m, string name, float t, float rate)
		{
			invokes.Add(new Invocation { owner = m, method = name, at = time + t, rate = rate });
		}

		internal static void RunInvokes()
		{
			foreach (Invocation i in invokes.OrderBy(x => x.at).ToArray())
			{
				if (!invokes.Contains(i)) continue;
				if (i.owner.dead) { invokes.Remove(i); continue; }
				if (i.at > time + Eps) continue;
				if (i.rate < 0) invokes.Remove(i); else i.at += i.rate > 0 ? i.rate : EngineHost.deltaTime;
				if (!Call(i.owner, i.method, null, false, out object r))
					Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
			}
		}

		internal static Coroutine StartRoutine(MonoBehaviour m, IEnumerator e)
		{
			if (e == null) return null;
			if (m.dead || !m.go.live)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + m.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = m };
			c.stack.Push(e);
			routines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.stepFrame = frame;
			c.waitFor = null;
			c.wakeAt = time;
			while (!c.done)
			{
				if (c.stack.Count == 0) { c.done = true; break; }
				IEnumerator top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Report(e); c.done = true; break; }
				if (!more) { c.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator sub) { c.stack.Push(sub); continue; }
				if (y is WaitForSeconds w) c.wakeAt = time + w.seconds;
				if (y is Coroutine || y is AsyncOperation) c.waitFor = y;
				break;
			}
		}

		internal static void RunRoutines()
		{
			foreach (Coroutine c in routines.ToArray())
			{
				if (c.done || c.owner.dead || !c.owner.go.live) { c.done = true; routines.Remove(c); continue; }
				if (c.stepFrame == frame || c.wakeAt > time + Eps) continue;
				if (c.waitFor is Coroutine w && !w.done) continue;
				if (c.waitFor is AsyncOperation op && !op.isDone) continue;
				Step(c);
			}
		}

		// ---- destroy ----
		internal static void Destroy(Object o, float t)
		{
			// Objects flagged as assets are queued like scene objects; Unity refuses to destroy an
			// asset with Destroy and logs an error instead.
			if (o) doomed.Add(new KeyValuePair<Object, float>(o, time + t));
		}

		internal static void RunDestroys()
		{
			foreach (var d in doomed.ToArray())
				if (d.Value <= time + Eps) { doomed.Remove(d); DestroyNow(d.Key); }
		}

		internal static void DestroyNow(Object o)
		{
			if (!o) return;
			if (o is GameObject g)
			{
				List<GameObject> tree = Tree(g);
				foreach (GameObject x in tree)
				{
					if (x.live) foreach (Component c in x.comps.ToArray()) if (c is Behaviour b) Sleep(b);
					x.live = false;
				}
				foreach (GameObject x in tree)
					foreach (Component c in x.comps.ToArray()) if (c is Behaviour b && b.awoken && !b.dead) Message(b, "OnDestroy");
				foreach (GameObject x in tree)
				{
					x.dead = true;
					foreach (Component c in x.comps) c.dead = true;
				}
				if (g.transform.par != null) g.transform.par.kids.Remove(g.transform);
				objects.RemoveAll(x => x.dead);
			}
			else if (o is Transform) Debug.LogError("Destroying the transform component is not allowed.");
			else if (o is Component c)
			{
				if (c is Behaviour b)
				{
					Sleep(b);
					if (b.awoken) Message(b, "OnDestroy");
				}
				c.dead = true;
				c.go.comps.Remove(c);
			}
			else o.dead = true;
		}

		// ---- instantiate ----
		internal static Object Clone(Object orig, Vector3? pos, Quaternion? rot)
		{
			if (!orig) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = orig as GameObject ?? (orig as Component)?.go;
			if (src == null)
			{
				Object copy = orig.Copy();
				copy.name = orig.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = CloneTree(src, map);
			foreach (var kv in map.ToArray())
				if (kv.Key is Component c && !(c is Transform)) CopyFields(c, kv.Value, c.GetType(), map);
			root.name = src.name + "(Clone)";
			Transform t = root.transform;
			t.localPosition = pos ?? src.transform.position;
			t.localRotation = rot ?? src.transform.rotation;
			Refresh(root);
			return orig is GameObject ? root : (Object)map[orig];
		}

		static GameObject CloneTree(GameObject s, Dictionary<object, object> map)
		{
			var g = new GameObject(s.name, false) { self = s.self, layer = s.layer, tag = s.tag };
			map[s] = g;
			map[s.transform] = g.transform;
			g.transform.localPosition = s.transform.localPosition;
			g.transform.localRotation = s.transform.localRotation;
			g.transform.localScale = s.transform.localScale;
			foreach (Component c in s.comps)
			{
				if (c is Transform || c.dead) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = g;
				n.en = c.en;
				g.comps.Add(n);
				map[c] = n;
			}
			foreach (Transform k in s.transform.kids)
			{
				Transform nk = CloneTree(k.go, map).transform;
				nk.par = g.transform;
				g.transform.kids.Add(nk);
			}
			return g;
		}

		static void CopyFields(object src, object dst, Type t, Dictionary<object, object> map)
		{
			for (Type x = t; x != null && x != typeof(MonoBehaviour) && x != typeof(Behaviour) && x != typeof(Component) && x != typeof(Object) && x != typeof(object); x = x.BaseType)
				foreach (FieldInfo f in x.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!typeof(Delegate).IsAssignableFrom(f.FieldType) && !f.IsDefined(typeof(NonSerializedAttribute), false))
						f.SetValue(dst, Remap(f.GetValue(src), map));
		}

		// References inside the cloned tree point to the copies; arrays, lists and serializable classes are copied.
		static object Remap(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			Type t = v.GetType();
			if (t.IsValueType || v is string) return v;
			if (map.TryGetValue(v, out object m)) return m;
			if (v is Object || v is Delegate) return v;
			if (v is Array a)
			{
				if (a.Rank != 1) return a.Clone();
				Array n = Array.CreateInstance(t.GetElementType(), a.Length);
				map[v] = n;
				for (int i = 0; i < a.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var n = (IList)Activator.CreateInstance(t);
				map[v] = n;
				foreach (object e in (IList)v) n.Add(Remap(e, map));
				return n;
			}
			if (t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System"))
			{
				object n = RuntimeHelpers.GetUninitializedObject(t);
				map[v] = n;
				CopyFields(v, n, t, map);
				return n;
			}
			return v;
		}

		// ---- scenes ----
		internal static void LoadNow(string name)
		{
			foreach (GameObject g in objects.ToArray())
				if (!g.dead && g.transform.par == null && !g.kept && !g.asset) DestroyNow(g);
			level = name;
			if (scenes.TryGetValue(name, out Action build)) build();
			else Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been registered.");
		}
	}
}
