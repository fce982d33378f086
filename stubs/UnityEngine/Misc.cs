// Stand-in for the Unity engine: Debug, PlayerPrefs, Resources, SystemInfo, Camera, GUI, Gizmos, audio, rendering holders, attributes, enums.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum Space { World, Self }
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		Mouse0 = 323, Mouse1, Mouse2
	}

	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogError(object message, Object context) { LogError(message); }
	}

	public static class PlayerPrefs
	{
		static string path;
		static Dictionary<string, string> keys;

		internal static void Use(string file)
		{
			path = file;
			// a missing or empty file (as mktemp makes) holds no keys yet
			string json = File.Exists(path) ? File.ReadAllText(path) : "";
			keys = json.Trim() == "" ? new Dictionary<string, string>() : JsonSerializer.Deserialize<Dictionary<string, string>>(json);
		}
		static Dictionary<string, string> Keys()
		{
			if (keys == null) Use(Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") is string p && p != "" ? p : Path.Combine(Path.GetTempPath(), "playerprefs.json"));
			return keys;
		}
		static string Get(string key, char type) { return Keys().TryGetValue(key, out string v) && v[0] == type ? v.Substring(1) : null; }
		/// <summary>
		/// Every set writes the whole JSON file at once; Unity keeps changes in memory until
		/// PlayerPrefs.Save or application quit.
		/// </summary>
		static void Set(string key, char type, string value) { Keys()[key] = type + value; Save(); }

		public static int GetInt(string key, int defaultValue = 0) { string v = Get(key, 'i'); return v == null ? defaultValue : int.Parse(v); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, 's') ?? defaultValue; }
		public static void SetInt(string key, int value) { Set(key, 'i', value.ToString()); }
		public static void SetString(string key, string value) { Set(key, 's', value); }
		public static bool HasKey(string key) { return Keys().ContainsKey(key); }
		public static void DeleteKey(string key) { Keys().Remove(key); Save(); }
		public static void Save()
		{
			Dictionary<string, string> k = Keys();
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			File.WriteAllText(path, JsonSerializer.Serialize(k));
		}
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
		public override string ToString() { return text; }
	}

	public static class Resources
	{
		// what the host registered (EngineHost.RegisterResource), else Resources/<path>.txt or .json as a TextAsset, else null
		public static Object Load(string path)
		{
			Object o = EngineHost.Resource(path);
			if (o != null) return o;
			foreach (string ext in new[] { ".txt", ".json" })
			{
				string f = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
				if (File.Exists(f)) return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(f) };
			}
			return null;
		}
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier
		{
			// Here this is the lowercase hex SHA-1 of the machine name, so two machines with the
			// same name share it; Unity reads a platform device identifier.
			get { return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant(); }
		}
	}

	public class Camera : Behaviour
	{
		static readonly List<Camera> all = new List<Camera>();
		public float fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f, orthographicSize = 5f;
		public bool orthographic;
		public int cullingMask = -1;
		public Camera() { all.Add(this); }
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		// the enabled camera tagged MainCamera, else the first enabled one
		public static Camera main
		{
			get
			{
				all.RemoveAll(c => c.dead);
				Camera[] live = all.Where(c => c.en && c.go != null && c.go.live).ToArray();
				// Falls back to the first enabled camera when none is tagged MainCamera; Unity's
				// Camera.main gives null in that case.
				return live.FirstOrDefault(c => c.go.tag == "MainCamera") ?? live.FirstOrDefault();
			}
		}

		float Tan { get { return Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }
		Vector3 Local(Vector3 screen, float z)
		{
			float nx = 2f * screen.x / Screen.width - 1f, ny = 2f * screen.y / Screen.height - 1f;
			return orthographic ? new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, z) : new Vector3(nx * Tan * aspect * z, ny * Tan * z, z);
		}
		public Ray ScreenPointToRay(Vector3 position)
		{
			Transform t = transform;
			Vector3 o = t.position + t.rotation * Local(position, nearClipPlane);
			return new Ray(o, orthographic ? t.forward : o - t.position);
		}
		public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + transform.rotation * Local(position, position.z); }
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float nx = orthographic ? l.x / (orthographicSize * aspect) : l.x / (l.z * Tan * aspect);
			float ny = orthographic ? l.y / orthographicSize : l.y / (l.z * Tan);
			return new Vector3((nx + 1f) * 0.5f * Screen.width, (ny + 1f) * 0.5f * Screen.height, l.z);
		}
	}

	public class GUIStyle { }

	public static class GUI
	{
		internal static Vector2? click;
		static bool Hit(Rect r) { return click.HasValue && r.Contains(click.Value); }
		/// <summary>
		/// Draws nothing and only hit-tests the point set by EngineHost.ClickGUI for this frame's
		/// OnGUI, whereas Unity draws the button and reacts to real input.
		/// </summary>
		public static bool Button(Rect position, string text) { return Hit(position); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Hit(position); }
	}

	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawRay(Vector3 from, Vector3 direction) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// No sound is played, and isPlaying stays true until Stop, whereas in Unity it turns false
		/// by itself once a non-looping clip has finished.
		/// </summary>
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
	}

	public class Texture : Object { }

	public class Shader : Object
	{
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		public Shader shader;
		public Material(Shader shader) { this.shader = shader; color = Color.white; }
		public Material(Material source) { shader = source.shader; name = source.name; props = new Dictionary<string, object>(source.props); }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetColor(string propertyName, Color value) { props[propertyName] = value; }
		public Color GetColor(string propertyName) { return props.TryGetValue(propertyName, out object v) ? (Color)v : default(Color); }
		public void SetFloat(string propertyName, float value) { props[propertyName] = value; }
	}

	public class Renderer : Component
	{
		[NonSerialized] Material own;
		public Material sharedMaterial;
		public bool enabled { get { return en; } set { en = value; } }
		// like Unity, the first access gives this renderer its own copy of the shared material
		public Material material
		{
			get
			{
				if (own == null) sharedMaterial = own = sharedMaterial != null ? new Material(sharedMaterial) : new Material((Shader)null);
				return own;
			}
			set { sharedMaterial = own = value; }
		}
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public Color[] colors = new Color[0];
		public int[] triangles = new int[0];
		public void Clear() { vertices = new Vector3[0]; uv = new Vector2[0]; colors = new Color[0]; triangles = new int[0]; }
	}

	public class MeshFilter : Component
	{
		[NonSerialized] Mesh own;
		public Mesh mesh { get { return own ?? (own = new Mesh()); } set { own = value; } }
	}

	public class ParticleSystem : Component
	{
		public float startLifetime = 5f;
	}
}
