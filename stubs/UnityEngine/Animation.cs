// Part of the stand-in for the Unity engine: legacy Animation (states that advance deltaTime*speed each
// frame and stop at either end unless looping; curves on Transform localPosition/localScale and on the
// m_Enabled of a Renderer/Collider; events sent with SendMessage), AnimationClip, AnimationEvent,
// WrapMode, and Animator as a parameter store.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// This enum has no Once or Clamp member (value 1), both of which Unity's WrapMode has.
	/// </summary>
	public enum WrapMode
	{
		Default = 0,
		Loop = 2,
		PingPong = 4,
		ClampForever = 8
	}

	public sealed partial class AnimationEvent
	{
		public float time { get; set; }
		public string functionName { get; set; }
		public string stringParameter { get; set; } = "";
	}

	public sealed partial class AnimationClip : Object
	{
		internal class Binding
		{
			public string path;
			public Type type;
			public string property;
			public AnimationCurve curve;
		}

		internal readonly List<Binding> bindings = new List<Binding>();
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();

		public bool legacy { get; set; }
		public WrapMode wrapMode { get; set; }

		// The last key or event; a clip with neither lasts one second.
		public float length
		{
			get
			{
				float end = 0f;
				foreach (Binding b in bindings)
				{
					Keyframe[] keys = b.curve.keys;
					if (keys.Length > 0)
						end = Math.Max(end, keys[keys.Length - 1].time);
				}
				foreach (AnimationEvent e in events)
					end = Math.Max(end, e.time);
				return end > 0f ? end : 1f;
			}
		}

		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
		{
			bindings.RemoveAll(b => b.path == relativePath && b.type == type && b.property == propertyName);
			if (curve != null)
				bindings.Add(new Binding { path = relativePath ?? "", type = type, property = propertyName, curve = curve });
		}

		public void AddEvent(AnimationEvent evt)
		{
			events.Add(evt);
			events.Sort((a, b) => a.time.CompareTo(b.time));
		}
	}

	public sealed partial class AnimationState
	{
		internal AnimationClip clip;
		internal bool playing;
		internal bool justStarted;
		float m_Time;

		public string name { get; internal set; }
		public float speed { get; set; } = 1f;
		public WrapMode wrapMode { get; set; }

		public float length
		{
			get { return clip.length; }
		}

		public float time
		{
			get { return m_Time; }
			set { m_Time = value; }
		}

		public float normalizedTime
		{
			get { return m_Time / length; }
			set { m_Time = value * length; }
		}

		/// <summary>
		/// PingPong counts as looping here, so the play head wraps back to the start instead of
		/// running backward as it does in Unity.
		/// </summary>
		internal bool Loops
		{
			get { return wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong; }
		}
	}

	public sealed partial class Animation : Behaviour
	{
		List<AnimationState> states = new List<AnimationState>();

		public AnimationState this[string name]
		{
			get { return State(name); }
		}

		AnimationState State(string name)
		{
			// An unknown name makes and keeps a new empty one-second state in this stub, unlike
			// Unity, whose indexer gives null.
			foreach (AnimationState s in states)
				if (s.name == name)
					return s;
			// an unknown clip: one second, no curves, no events
			AnimationClip blank = new AnimationClip();
			blank.name = name;
			return AddState(blank, name);
		}

		AnimationState AddState(AnimationClip clip, string name)
		{
			AnimationState state = new AnimationState { clip = clip, name = name, wrapMode = clip.wrapMode };
			states.Add(state);
			return state;
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			states.RemoveAll(s => s.name == newName);
			AddState(clip, newName);
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in states)
					if (s.playing)
						return true;
				return false;
			}
		}

		public bool IsPlaying(string name)
		{
			foreach (AnimationState s in states)
				if (s.name == name)
					return s.playing;
			return false;
		}

		// Plays the first clip added.
		public bool Play()
		{
			// Unity plays the default clip set in Animation.clip here, not the first one added.
			if (states.Count == 0)
				return false;
			return Play(states[0].name);
		}

		// Plays the clip from where its state stands; the other clips stop.
		public bool Play(string animation)
		{
			// An unknown name adds a blank state and returns true in this stub, unlike Unity,
			// which returns false and plays nothing.
			AnimationState state = State(animation);
			foreach (AnimationState s in states)
				if (s != state)
					s.playing = false;
			state.playing = true;
			state.justStarted = true;
			return true;
		}

		public void Stop()
		{
			foreach (AnimationState s in states)
				StopState(s);
		}

		public void Stop(string name)
		{
			foreach (AnimationState s in states)
				if (s.name == name)
					StopState(s);
		}

		static void StopState(AnimationState s)
		{
			s.playing = false;
			s.justStarted = false;
			s.time = 0f;
		}

		// Applies the playing clips at their current times (no events).
		public void Sample()
		{
			foreach (AnimationState s in states.ToArray())
				if (s.playing)
					Apply(s, s.time);
		}

		// One frame: every playing state moves by deltaTime*speed; curves are applied, then the events
		// that the play head started on, passed or reached are sent.
		internal void Advance(float deltaTime)
		{
			foreach (AnimationState s in states.ToArray())
			{
				if (!s.playing)
					continue;
				AnimationClip clip = s.clip;
				float length = clip.length;
				float tolerance = 0.001f * length;
				float from = s.time;
				bool started = s.justStarted;
				s.justStarted = false;
				float speed = s.speed;
				if (speed == 0f)
				{
					Apply(s, from);
					continue;
				}
				List<AnimationEvent> fire = new List<AnimationEvent>();
				if (started)
					foreach (AnimationEvent e in clip.events)
						if (Math.Abs(e.time - from) <= tolerance || (e.time <= tolerance && from <= tolerance) || (e.time >= length - tolerance && from >= length - tolerance))
							fire.Add(e);
				float to = from + deltaTime * speed;
				bool finished = false;
				if (speed > 0f)
				{
					if (to >= length - tolerance)
					{
						if (s.Loops)
						{
							Collect(clip, from, length, fire, true);
							to -= length;
							Collect(clip, -1f, to, fire, true);
						}
						else
						{
							to = length;
							finished = true;
							Collect(clip, from, length + tolerance, fire, true);
						}
					}
					else
						Collect(clip, from, to, fire, true);
				}
				else
				{
					if (to <= tolerance)
					{
						if (s.Loops)
						{
							Collect(clip, to < 0f ? 0f : to, from, fire, false);
							to += length;
							Collect(clip, to, length + 1f, fire, false);
						}
						else
						{
							to = 0f;
							finished = true;
							Collect(clip, -tolerance, from, fire, false);
						}
					}
					else
						Collect(clip, to, from, fire, false);
				}
				s.time = to;
				Apply(s, to);
				if (finished && s.wrapMode != WrapMode.ClampForever)
				{
					s.playing = false;
					if (speed > 0f)
						s.time = 0f;
				}
				foreach (AnimationEvent e in fire)
				{
					if (isDestroyed || !gameObject.activeInHierarchy)
						break;
					Host.SendMessage(gameObject, e.functionName, e.stringParameter ?? "", true);
				}
			}
		}

		// Events with a time in (a, b] when moving forward, in [a, b) when moving back.
		static void Collect(AnimationClip clip, float a, float b, List<AnimationEvent> into, bool forward)
		{
			foreach (AnimationEvent e in clip.events)
			{
				bool inside = forward ? (e.time > a && e.time <= b) : (e.time >= a && e.time < b);
				if (inside && !into.Contains(e))
					into.Add(e);
			}
		}

		void Apply(AnimationState s, float t)
		{
			foreach (AnimationClip.Binding b in s.clip.bindings)
			{
				Transform target = b.path == "" ? transform : transform.FindChild(b.path);
				if (target == null)
					continue;
				float value = b.curve.Evaluate(t);
				// Only localPosition, localScale and m_Enabled curves have an effect here; Unity
				// also animates other properties, which this stub skips.
				string property = b.property.StartsWith("m_LocalPosition") ? "localPosition" + b.property.Substring(15)
					: b.property.StartsWith("m_LocalScale") ? "localScale" + b.property.Substring(12) : b.property;
				if (property.StartsWith("localPosition."))
					target.localPosition = WithComponent(target.localPosition, property[14], value);
				else if (property.StartsWith("localScale."))
					target.localScale = WithComponent(target.localScale, property[11], value);
				else if (property == "m_Enabled")
				{
					Component c = target.gameObject.GetComponent(b.type);
					bool on = value > 0.5f;
					if (c is Renderer)
						((Renderer)c).enabled = on;
					else if (c is Collider)
						((Collider)c).enabled = on;
					else if (c is Behaviour)
						((Behaviour)c).enabled = on;
				}
			}
		}

		static Vector3 WithComponent(Vector3 v, char axis, float value)
		{
			if (axis == 'x')
				v.x = value;
			else if (axis == 'y')
				v.y = value;
			else if (axis == 'z')
				v.z = value;
			return v;
		}

		internal override Component CloneComponent()
		{
			Animation copy = (Animation)base.CloneComponent();
			copy.states = new List<AnimationState>();
			foreach (AnimationState s in states)
				copy.states.Add(new AnimationState { clip = s.clip, name = s.name, wrapMode = s.wrapMode, speed = s.speed, time = s.time, playing = s.playing });
			return copy;
		}
	}

	public partial class Animator : Behaviour
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetBool(string name, bool value)
		{
			parameters[name] = value;
		}

		public void SetInteger(string name, int value)
		{
			parameters[name] = value;
		}

		public int GetInteger(string name)
		{
			object v;
			return parameters.TryGetValue(name, out v) && v is int ? (int)v : 0;
		}

		internal override Component CloneComponent()
		{
			Animator copy = (Animator)base.CloneComponent();
			copy.parameters = new Dictionary<string, object>(parameters);
			return copy;
		}
	}
}
