// Stand-in for the Unity engine: legacy Animation (clips with lengths, play/crossfade/stop, timing).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationClip : Object
	{
		// settable here so hosts can give a clip its length
		public float length = 1f;
		public WrapMode wrapMode;
	}

	[Serializable]
	public class AnimationState
	{
		public string name;
		public float length = 1f, speed = 1f, time, weight;
		public bool enabled;
		public int layer;
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();
		WrapMode mode;

		public WrapMode wrapMode
		{
			get { return mode; }
			set { mode = value; foreach (AnimationState s in states) s.wrapMode = value; }
		}
		// unknown names get a state with the default length (1 s)
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s = states.Find(x => x.name == name);
				if (s == null) states.Add(s = new AnimationState { name = name, wrapMode = mode });
				return s;
			}
		}
		public void AddClip(AnimationClip c, string newName)
		{
			AnimationState s = this[newName];
			s.length = c.length;
			if (c.wrapMode != WrapMode.Default) s.wrapMode = c.wrapMode;
		}
		public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }

		public bool isPlaying { get { return states.Exists(s => s.enabled); } }

		public bool Play() { return states.Count > 0 && Play(states[0].name); }
		public bool Play(string name)
		{
			AnimationState s = this[name];
			foreach (AnimationState o in states)
				if (o != s && o.layer == s.layer) { o.enabled = false; o.time = 0f; }
			if (!s.enabled) s.time = 0f;
			s.enabled = true;
			s.weight = 1f;
			return true;
		}
		/// <summary>
		/// fadeLength is ignored: the named state plays at once with full weight and the others on
		/// its layer stop, where Unity blends their weights over fadeLength seconds.
		/// </summary>
		public void CrossFade(string name, float fadeLength = 0.3f) { Play(name); }
		public void Stop() { foreach (AnimationState s in states) { s.enabled = false; s.time = 0f; } }
		public void Stop(string name) { AnimationState s = this[name]; s.enabled = false; s.time = 0f; }
		/// <summary>
		/// Empty in this stub; Unity applies the current state times to the animated object at
		/// once.
		/// </summary>
		public void Sample() { }
		public void SyncLayer(int layer) { }

		internal override void Tick(float dt)
		{
			foreach (AnimationState s in states)
			{
				if (!s.enabled) continue;
				s.time += dt * s.speed;
				WrapMode w = s.wrapMode != WrapMode.Default ? s.wrapMode : mode;
				if ((w == WrapMode.Once || w == WrapMode.Default) && s.time >= s.length) { s.enabled = false; s.time = 0f; }
			}
		}
	}
}
