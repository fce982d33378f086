// Stand-in for the Unity engine: the host's entry (EngineHost: scenes, frames, input) and Time, Application, Input, Screen.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class EngineHost
	{
		public static float deltaTime = 1f / 30f;
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		public static bool quitRequested;
		// FOR TESTS ONLY: makes the store stand-in answer "pay" as paid. Nothing else may set it.
		public static bool storePays;
		public static Vector3 mousePosition;
		public static bool mouseButton;
		public static readonly List<Touch> touches = new List<Touch>();
		// Exceptions thrown by game code inside engine callbacks (logged and swallowed, as Unity does).
		public static readonly List<Exception> exceptions = new List<Exception>();
		static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static readonly HashSet<KeyCode> keysNext = new HashSet<KeyCode>();
		static Vector2? clickNext;

		public static void RegisterScene(string name, Action build) { Engine.scenes[name] = build; }
		public static void RegisterResource(string path, Object asset) { resources[path] = asset; }
		internal static Object Resource(string path) { return resources.TryGetValue(path, out Object o) ? o : null; }

		// A prefab: a GameObject kept out of the scene (no life cycle, not found, not destroyed by loads) for Instantiate.
		public static GameObject Prefab(string name) { return new GameObject(name, false) { asset = true }; }

		public static void LoadScene(string name) { Engine.LoadNow(name); }

		public static void Frame()
		{
			Engine.frame++;
			Engine.time += deltaTime * Engine.timeScale;
			Input.Begin(keysNext);
			keysNext.Clear();
			GUI.click = null;
			Engine.RunStarts();
			if (Engine.timeScale > 0f)
			{
				Engine.Phase("FixedUpdate");
				Physics.Step();
			}
			Engine.Phase("Update");
			Engine.RunInvokes();
			Engine.RunRoutines();
			foreach (Behaviour b in Engine.Behaviours()) if (!b.dead && b.en && b.go.live) b.Tick(Time.deltaTime);
			Engine.Phase("LateUpdate");
			GUI.click = clickNext;
			clickNext = null;
			Engine.Phase("OnGUI");
			GUI.click = null;
			Engine.RunDestroys();
			if (Engine.pendingLevel != null)
			{
				string name = Engine.pendingLevel;
				Engine.pendingLevel = null;
				Engine.LoadNow(name);
				if (Engine.pendingOp != null) Engine.pendingOp.isDone = true;
				Engine.pendingOp = null;
			}
		}

		public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

		public static bool RunUntil(Func<bool> done, int maxFrames)
		{
			for (int i = 0; i < maxFrames; i++) { if (done()) return true; Frame(); }
			return done();
		}

		// Destroys every object (kept ones too), keeps scene and resource registrations, resets time and input.
		public static void Reset()
		{
			foreach (GameObject g in Engine.objects.ToArray())
				if (!g.dead && g.transform.par == null && !g.asset) Engine.DestroyNow(g);
			Engine.objects.Clear();
			Engine.invokes.Clear();
			Engine.routines.Clear();
			Engine.doomed.Clear();
			Engine.pendingLevel = null;
			Engine.pendingOp = null;
			Engine.level = "";
			Engine.time = 0f;
			Engine.frame = 0;
			Engine.timeScale = 1f;
			Physics.pairs.Clear();
			keysNext.Clear();
			mousePosition = Vector3.zero;
			mouseButton = false;
			// twice: no key or button is left down from the frame before either
			Input.Begin(keysNext);
			Input.Begin(keysNext);
			clickNext = null;
			GUI.click = null;
			touches.Clear();
			quitRequested = false;
			storePays = false;
			exceptions.Clear();
		}

		public static void Pause(bool paused)
		{
			foreach (Behaviour b in Engine.Behaviours())
				if (b is MonoBehaviour m && !m.dead) Engine.Call(m, "OnApplicationPause", paused, true, out object r);
		}

		public static void KeyDown(KeyCode key) { keysNext.Add(key); }
		// point in GUI coordinates (origin top-left), for GUI.Button in the next frame's OnGUI
		public static void ClickGUI(Vector2 point) { clickNext = point; }
		public static void UsePrefsFile(string path) { PlayerPrefs.Use(path); }
	}

	public static class Time
	{
		public static float time { get { return Engine.time; } }
		/// <summary>
		/// Fixed step: EngineHost.deltaTime (1/30 s unless the host changes it) times timeScale on
		/// every frame, where Unity's value is the measured duration of the last frame.
		/// </summary>
		public static float deltaTime { get { return EngineHost.deltaTime * Engine.timeScale; } }
		public static float timeScale { get { return Engine.timeScale; } set { Engine.timeScale = value; } }
		public static int frameCount { get { return Engine.frame; } }
	}

	public sealed class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		public static RuntimePlatform platform { get { return EngineHost.platform; } }
		public static string loadedLevelName { get { return Engine.level; } }
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			Engine.pendingLevel = name;
			return Engine.pendingOp = new AsyncOperation();
		}
		public static void Quit() { EngineHost.quitRequested = true; Debug.Log("Application.Quit"); }
		/// <summary>
		/// Only logs the address here; Unity hands it to the system's browser or URL handler.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 960 by 640 in this stub; Unity reports the actual screen or window size.
		/// </summary>
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static bool mouseNow, mousePrev;

		internal static void Begin(HashSet<KeyCode> next)
		{
			down.Clear();
			down.UnionWith(next);
			mousePrev = mouseNow;
			mouseNow = EngineHost.mouseButton;
		}

		public static Vector3 mousePosition { get { return EngineHost.mousePosition; } }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		/// <summary>
		/// Only "Fire1" is mapped, to the simulated mouse button; any other name gives false here,
		/// where Unity reads button names from the project's input settings.
		/// </summary>
		public static bool GetButton(string name) { return name == "Fire1" && mouseNow; }
		public static bool GetButtonUp(string name) { return name == "Fire1" && !mouseNow && mousePrev; }
		public static int touchCount { get { return EngineHost.touches.Count; } }
		public static Touch GetTouch(int index) { return EngineHost.touches[index]; }
	}
}
