// Stand-in for Unity's UnityEngine.Animation, AnimationClip, AnimationEvent, Animator and ParticleSystem (headless).
// Nothing moves: a legacy Animation runs its clip over game time and, as each AnimationEvent's time is reached, sends
// its functionName (with the parameter the method takes) to the components of its GameObject, as Unity does.
// An Animator keeps its state name and bools; a ParticleSystem keeps its playing state and emission flag.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class AnimationEvent
	{
		public float time { get; set; }
		public string functionName { get; set; }
		public string stringParameter { get; set; }
		public int intParameter { get; set; }
		public float floatParameter { get; set; }
		public Object objectReferenceParameter { get; set; }
	}

	public sealed class AnimationClip : Object
	{
		readonly List<AnimationEvent> m_Events = new List<AnimationEvent>();
		float m_Length;

		// Settable in the stand-in (host-only): there are no curves to measure. Unset, it is the last event's time.
		public float length
		{
			get
			{
				float last = 0f;
				foreach (AnimationEvent e in m_Events) last = Math.Max(last, e.time);
				return m_Length > 0f ? m_Length : last;
			}
			set { m_Length = value; }
		}
		public bool legacy { get; set; }

		public AnimationEvent[] events
		{
			get { return m_Events.ToArray(); }
			set { m_Events.Clear(); m_Events.AddRange(value); }
		}
		public void AddEvent(AnimationEvent evt) { m_Events.Add(evt); }
	}

	public sealed class Animation : Behaviour
	{
		readonly List<string> clipNames = new List<string>();
		readonly List<AnimationClip> clips = new List<AnimationClip>();
		[NoCopy] AnimationClip playing;
		[NoCopy] float playTime;
		[NoCopy] int nextEvent;
		[NoCopy] int playCount;

		public AnimationClip clip { get; set; }
		public bool playAutomatically { get; set; }
		public bool isPlaying { get { return playing != null; } }

		public Animation() { playAutomatically = true; }

		public void AddClip(AnimationClip clip, string newName)
		{
			int i = clipNames.IndexOf(newName);
			if (i >= 0) clips[i] = clip;
			else { clipNames.Add(newName); clips.Add(clip); }
		}

		public AnimationClip GetClip(string name)
		{
			int i = clipNames.IndexOf(name);
			return i >= 0 ? clips[i] : null;
		}

		public bool Play()
		{
			if (clip == null) return false;
			int i = clips.IndexOf(clip);
			return Play(i >= 0 ? clipNames[i] : clip.name);
		}

		public bool Play(string animation)
		{
			AnimationClip c = GetClip(animation);
			if (c == null && clip != null && clip.name == animation) c = clip;
			if (c == null)
			{
				Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			// Any clip plays here whatever its legacy flag, while Unity's Animation component
			// refuses a clip not marked legacy and reports it.
			if (!isActiveAndEnabled) return false;
			playing = c;
			playTime = 0f;
			nextEvent = 0;
			playCount++;
			if (EngineHost.IndexOfRef(EngineHost.animations, this) < 0) EngineHost.animations.Add(this);
			return true;
		}

		public void Stop() { playing = null; EngineHost.RemoveRef(EngineHost.animations, this); }

		void OnEnable() { if (playAutomatically && clip != null) Play(); }
		void OnDisable() { Stop(); }

		// One frame: advance the clip and fire the events now reached; it stops at the clip's end.
		internal void Tick(float dt)
		{
			if (destroyed) { EngineHost.RemoveRef(EngineHost.animations, this); return; }
			if (playing == null || !isActiveAndEnabled) return;
			playTime += dt;
			int run = playCount;
			List<AnimationEvent> evs = new List<AnimationEvent>(playing.events);
			evs.Sort((a, b) => a.time.CompareTo(b.time));
			while (nextEvent < evs.Count && evs[nextEvent].time <= playTime + 1e-5f)
			{
				Fire(evs[nextEvent++]);
				if (run != playCount || playing == null || destroyed) return;
			}
			// Clips never loop here: playback always stops once the clip's length is reached,
			// while Unity repeats a clip whose wrap mode is Loop.
			if (playTime >= playing.length - 1e-5f) Stop();
		}

		void Fire(AnimationEvent e)
		{
			bool any = false;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.destroyed) continue;
				MethodInfo m = EngineHost.FindMethod(c.GetType(), e.functionName, 1) ?? EngineHost.FindMethod(c.GetType(), e.functionName, 0);
				if (m == null) continue;
				any = true;
				object[] args = new object[0];
				if (m.GetParameters().Length == 1)
				{
					Type t = m.GetParameters()[0].ParameterType;
					args = new object[] { t == typeof(string) ? e.stringParameter : t == typeof(int) ? e.intParameter
						: t == typeof(float) ? e.floatParameter : t == typeof(AnimationEvent) ? e : (object)e.objectReferenceParameter };
				}
				EngineHost.Call(c, m, args);
			}
			if (!any) Debug.LogError("AnimationEvent '" + e.functionName + "' on animation '" + playing.name + "' has no receiver! Are you missing a component?");
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		internal string stateName;

		/// <summary>
		/// Only the name is kept, and no state, transition or animation event runs, unlike Unity,
		/// where the named state starts playing.
		/// </summary>
		public void Play(string stateName) { this.stateName = stateName; }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
	}

	public sealed class ParticleSystem : Component
	{
		[NoCopy] bool playing;
		internal bool emissionEnabled = true;

		public bool playOnAwake { get; set; }
		public bool isPlaying { get { return playing; } }
		public EmissionModule emission { get { return new EmissionModule(this); } }

		public ParticleSystem() { playOnAwake = true; }

		public void Play() { playing = true; }
		public void Stop() { playing = false; }

		void OnEnable() { if (playOnAwake) playing = true; }
		void OnDisable() { playing = false; }

		public struct EmissionModule
		{
			readonly ParticleSystem system;
			internal EmissionModule(ParticleSystem system) { this.system = system; }
			public bool enabled { get { return system.emissionEnabled; } set { system.emissionEnabled = value; } }
		}
	}
}
