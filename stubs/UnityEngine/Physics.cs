// Stand-in for the Unity engine: physics (colliders, triggers, Rigidbody, CharacterController, Physics queries, layers) and NavMeshAgent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled { get { return en; } set { en = value; } }
		public Rigidbody attachedRigidbody { get { return go.GetComponentInParent<Rigidbody>(); } }
		public Vector3 ClosestPointOnBounds(Vector3 p) { return Box().ClosestPoint(p); }
		internal virtual Bounds Box() { return new Bounds(transform.position, Vector3.zero); }
		// closest point of the solid to p (p itself when inside)
		internal virtual Vector3 Closest(Vector3 p) { return transform.position; }
		internal virtual bool Hit(Ray r, out float t) { t = 0; return false; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		internal override Bounds Box()
		{
			var b = new Bounds(transform.TransformPoint(center), Vector3.zero);
			for (int i = 0; i < 8; i++)
				b.Encapsulate(transform.TransformPoint(center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) * 2 - 1, (i & 2) - 1, (i & 4) / 2 - 1))));
			return b;
		}
		internal override Vector3 Closest(Vector3 p)
		{
			Vector3 l = transform.InverseTransformPoint(p) - center, h = size * 0.5f;
			return transform.TransformPoint(center + Vector3.Max(-h, Vector3.Min(h, l)));
		}
		internal override bool Hit(Ray r, out float t)
		{
			Vector3 o = transform.InverseTransformPoint(r.origin), d = transform.InverseTransformPoint(r.origin + r.direction) - o;
			Vector3 lo = center - size * 0.5f, hi = center + size * 0.5f;
			float t0 = float.MinValue, t1 = float.MaxValue;
			t = 0;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f) { if (o[i] < lo[i] || o[i] > hi[i]) return false; continue; }
				float a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
				if (a > b) { float s = a; a = b; b = s; }
				t0 = Math.Max(t0, a); t1 = Math.Min(t1, b);
				if (t0 > t1) return false;
			}
			t = t0;
			return t0 >= 0f;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		Vector3 C { get { return transform.TransformPoint(center); } }
		float R { get { return Shapes.Radius(this, radius); } }
		internal override Bounds Box() { return new Bounds(C, Vector3.one * (2 * R)); }
		internal override Vector3 Closest(Vector3 p) { return Shapes.Closest(p, C, C, R); }
		internal override bool Hit(Ray r, out float t) { return Shapes.Sphere(r, C, R, out t); }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, height = 2f;
		public int direction = 1;
		internal override Bounds Box() { return Shapes.CapsuleBox(this, center, radius, height, direction); }
		internal override Vector3 Closest(Vector3 p) { return Shapes.CapsuleClosest(this, p, center, radius, height, direction); }
		internal override bool Hit(Ray r, out float t) { return Shapes.CapsuleHit(this, r, center, radius, height, direction, out t); }
	}

	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public class CharacterController : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, height = 2f;
		// moves the transform by motion; no collision response
		public CollisionFlags Move(Vector3 motion)
		{
			transform.position += motion;
			// Always reports None and sends no OnControllerColliderHit, where Unity returns the
			// sides touched during the move.
			return CollisionFlags.None;
		}
		internal override Bounds Box() { return Shapes.CapsuleBox(this, center, radius, height, 1); }
		internal override Vector3 Closest(Vector3 p) { return Shapes.CapsuleClosest(this, p, center, radius, height, 1); }
		internal override bool Hit(Ray r, out float t) { return Shapes.CapsuleHit(this, r, center, radius, height, 1, out t); }
	}

	public class ControllerColliderHit
	{
		public Collider collider { get; internal set; }
		public Vector3 moveDirection { get; internal set; }
	}

	static class Shapes
	{
		// radius scaled by the largest axis of the collider's scale
		internal static float Radius(Collider c, float radius)
		{
			Vector3 s = c.transform.lossyScale;
			return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
		}
		internal static void Capsule(Collider c, Vector3 center, float radius, float height, int dir, out Vector3 a, out Vector3 b, out float r)
		{
			Vector3 s = c.transform.lossyScale;
			r = Radius(c, radius);
			Vector3 axis = dir == 0 ? Vector3.right : dir == 1 ? Vector3.up : Vector3.forward;
			float half = Math.Max(0f, height * 0.5f * Math.Abs(s[dir]) - r) / Math.Max(Math.Abs(s[dir]), 1e-6f);
			a = c.transform.TransformPoint(center + axis * half);
			b = c.transform.TransformPoint(center - axis * half);
		}
		internal static Bounds CapsuleBox(Collider c, Vector3 center, float radius, float height, int dir)
		{
			Capsule(c, center, radius, height, dir, out Vector3 a, out Vector3 b, out float r);
			var box = new Bounds(a, Vector3.one * (2 * r));
			box.Encapsulate(b - Vector3.one * r);
			box.Encapsulate(b + Vector3.one * r);
			return box;
		}
		internal static Vector3 CapsuleClosest(Collider c, Vector3 p, Vector3 center, float radius, float height, int dir)
		{
			Capsule(c, center, radius, height, dir, out Vector3 a, out Vector3 b, out float r);
			return Closest(p, a, b, r);
		}
		// closest point to p of the solid swept by a sphere of radius r along a..b
		internal static Vector3 Closest(Vector3 p, Vector3 a, Vector3 b, float r)
		{
			Vector3 ab = b - a;
			float l = ab.sqrMagnitude, s = l < 1e-12f ? 0f : Mathf.Clamp01(Vector3.Dot(p - a, ab) / l);
			Vector3 q = a + ab * s, d = p - q;
			return d.magnitude <= r ? p : q + d.normalized * r;
		}
		internal static bool Sphere(Ray ray, Vector3 c, float r, out float t)
		{
			Vector3 m = ray.origin - c;
			float b = Vector3.Dot(m, ray.direction), cc = m.sqrMagnitude - r * r, disc = b * b - cc;
			t = 0;
			if (cc <= 0 || b > 0 || disc < 0) return false;
			t = -b - Mathf.Sqrt(disc);
			return true;
		}
		internal static bool CapsuleHit(Collider c, Ray ray, Vector3 center, float radius, float height, int dir, out float t)
		{
			Capsule(c, center, radius, height, dir, out Vector3 a, out Vector3 b, out float r);
			t = float.MaxValue;
			if (Sphere(ray, a, r, out float ta)) t = ta;
			if (Sphere(ray, b, r, out float tb)) t = Math.Min(t, tb);
			float len = (b - a).magnitude;
			if (len > 1e-6f)
			{
				Vector3 u = (b - a) / len, m = ray.origin - a;
				Vector3 o2 = m - u * Vector3.Dot(m, u), n2 = ray.direction - u * Vector3.Dot(ray.direction, u);
				float A = n2.sqrMagnitude, B = 2 * Vector3.Dot(o2, n2), C = o2.sqrMagnitude - r * r, disc = B * B - 4 * A * C;
				if (A > 1e-12f && disc >= 0)
				{
					float tc = (-B - Mathf.Sqrt(disc)) / (2 * A), s = Vector3.Dot(ray.GetPoint(tc) - a, u);
					if (tc >= 0 && s >= 0 && s <= len) t = Math.Min(t, tc);
				}
			}
			return t < float.MaxValue;
		}
	}

	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	// holds its values: velocity is not integrated
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public float mass = 1f;
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (isKinematic) return;
			float dt = Time.deltaTime;
			velocity += mode == ForceMode.VelocityChange ? force : mode == ForceMode.Impulse ? force / mass : mode == ForceMode.Acceleration ? force * dt : force * dt / mass;
		}
		/// <summary>
		/// upwardsModifier is ignored and the distance is taken to the transform position; Unity
		/// applies the upwards modifier and measures to the body's colliders.
		/// </summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0f, ForceMode mode = ForceMode.Force)
		{
			Vector3 d = transform.position - explosionPosition;
			float dist = d.magnitude;
			if (explosionRadius > 0 && dist > explosionRadius) return;
			float k = explosionRadius > 0 ? 1f - dist / explosionRadius : 1f;
			AddForce((dist > 1e-6f ? d / dist : Vector3.up) * (explosionForce * k), mode);
		}
	}

	/// <summary>
	/// Only point and collider are filled; Unity's hit also carries distance, normal and more.
	/// </summary>
	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider ? collider.transform : null; } }
	}

	public struct LayerMask
	{
		static Dictionary<int, string> names;
		static Dictionary<int, string> Names()
		{
			if (names != null) return names;
			names = new Dictionary<int, string> { { 0, "Default" }, { 1, "TransparentFX" }, { 2, "Ignore Raycast" }, { 4, "Water" }, { 5, "UI" } };
			string path = Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "Layers.txt");
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
				{
					string[] kv = line.Split('=');
					if (kv.Length == 2 && int.TryParse(kv[0].Trim(), out int n)) names[n] = kv[1].Trim();
				}
			return names;
		}
		public static int NameToLayer(string layerName) { foreach (var kv in Names()) if (kv.Value == layerName) return kv.Key; return -1; }
	}

	public static class Physics
	{
		public const int AllLayers = -1, DefaultRaycastLayers = -5;
		internal static readonly HashSet<(Collider, Collider)> pairs = new HashSet<(Collider, Collider)>();

		static List<Collider> Live(int mask)
		{
			var list = new List<Collider>();
			foreach (GameObject g in Engine.Live())
				if ((mask & (1 << g.layer)) != 0)
					foreach (Component c in g.comps) if (c is Collider col && col.en && !col.dead) list.Add(col);
			return list;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers)
		{
			return Live(layerMask).Where(c => (c.Closest(position) - position).sqrMagnitude <= radius * radius).ToArray();
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = new RaycastHit();
			float best = maxDistance;
			bool found = false;
			foreach (Collider c in Live(layerMask))
				if (c.Hit(ray, out float t) && t <= best)
				{
					best = t;
					found = true;
					hitInfo = new RaycastHit { point = ray.GetPoint(t), collider = c };
				}
			return found;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);
		}

		// trigger messages once per frame: OnTriggerEnter/Stay/Exit(Collider other) to both objects
		internal static void Step()
		{
			Collider[] all = Live(AllLayers).ToArray();
			bool[] moves = all.Select(c => c is CharacterController || c.attachedRigidbody != null).ToArray();
			Bounds[] box = all.Select(c => c.Box()).ToArray();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
				{
					Collider a = all[i], b = all[j];
					// Pairs with no trigger are skipped, so no OnCollision messages are sent as
					// Unity sends for solid bodies. Two colliders on different child objects of
					// one Rigidbody can still pair here, which Unity does not allow.
					if ((a.isTrigger || b.isTrigger) && (moves[i] || moves[j]) && a.go != b.go && box[i].Intersects(box[j]) && Touch(a, b, box[i], box[j])) now.Add((a, b));
				}
			foreach (var p in now) Notify(p, pairs.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (var p in pairs.ToArray())
				if (!now.Contains(p) && p.Item1.go.live && p.Item2.go.live) Notify(p, "OnTriggerExit");
			pairs.Clear();
			pairs.UnionWith(now);
		}
		/// <summary>
		/// Only a pair with a sphere is tested by shape. Any other pair counts as touching once the
		/// world-aligned boxes overlap, which is coarser than Unity's exact shape tests.
		/// </summary>
		static bool Touch(Collider a, Collider b, Bounds ba, Bounds bb)
		{
			if (a is SphereCollider) return (b.Closest(ba.center) - ba.center).magnitude <= ba.extents.x;
			if (b is SphereCollider) return (a.Closest(bb.center) - bb.center).magnitude <= bb.extents.x;
			return true;
		}
		static void Notify((Collider, Collider) p, string msg)
		{
			if (p.Item1 && p.Item2 && p.Item1.en && p.Item2.en)
			{
				Engine.Send(new[] { p.Item1.go }, msg, p.Item2, true, SendMessageOptions.DontRequireReceiver);
				Engine.Send(new[] { p.Item2.go }, msg, p.Item1, true, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, stoppingDistance;
		Vector3 dest;
		bool hasDest, stopped;
		public Vector3 destination { get { return hasDest ? dest : transform.position; } set { dest = value; hasDest = true; } }
		public void Stop() { stopped = true; }
		public void Resume() { stopped = false; }
		// walks straight toward the destination at speed, stopping at stoppingDistance
		internal override void Tick(float dt)
		{
			if (!hasDest || stopped) return;
			Vector3 p = transform.position, to = dest - p;
			float dist = to.magnitude;
			if (dist <= stoppingDistance || dist < 1e-5f) return;
			Vector3 dir = to / dist;
			transform.position = p + dir * Math.Min(speed * dt, dist);
			var flat = new Vector3(dir.x, 0, dir.z);
			// Turns at once to face the walking direction, where Unity turns at angularSpeed.
			if (flat.sqrMagnitude > 1e-8f) transform.rotation = Quaternion.LookRotation(flat);
		}
	}
}
