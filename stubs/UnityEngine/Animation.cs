// Stand-in for the Unity 4 engine (UnityEngine): Animation, AnimationState, AnimationCurve and Keyframe; animation is state only. Not the real engine.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class AnimationState
	{
		public string name;
		public bool enabled;
		public float speed = 1f;
		public int layer;
	}

	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();

		// A stand-in has no clips: a state is made on first use of its name.
		public AnimationState this[string name]
		{
			get
			{
				foreach (AnimationState s in states) if (s.name == name) return s;
				AnimationState n = new AnimationState { name = name };
				states.Add(n);
				return n;
			}
		}

		/// <summary>
		/// Unity plays the default clip; here it plays the first state made, or gives false if none
		/// exists.
		/// </summary>
		public bool Play() { return states.Count > 0 && Play(states[0].name); }
		public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }
		/// <summary>
		/// Always true here; Unity gives false when no clip has that name.
		/// </summary>
		public bool Play(string name, PlayMode mode)
		{
			AnimationState st = this[name];
			foreach (AnimationState s in states)
				if (s != st && (mode == PlayMode.StopAll || s.layer == st.layer)) s.enabled = false;
			st.enabled = true;
			return true;
		}
		public void CrossFade(string name) { CrossFade(name, 0.3f, PlayMode.StopSameLayer); }
		/// <summary>
		/// Unlike Unity, nothing fades: fadeLength is ignored and the switch happens at once.
		/// </summary>
		public void CrossFade(string name, float fadeLength, PlayMode mode)
		{
			AnimationState st = this[name];
			if (st.enabled) { foreach (AnimationState s in states) if (s != st && (mode == PlayMode.StopAll || s.layer == st.layer)) s.enabled = false; }
			else Play(name, mode);
		}
		public void Stop() { foreach (AnimationState s in states) s.enabled = false; }

		public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }
	}

	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;
		public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = 0f; outTangent = 0f; }
		public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
	}

	[System.Serializable]
	public class AnimationCurve
	{
		Keyframe[] k;

		public AnimationCurve(params Keyframe[] keys)
		{
			k = (Keyframe[])keys.Clone();
			System.Array.Sort(k, (a, b) => a.time.CompareTo(b.time));
		}
		public AnimationCurve() : this(new Keyframe[0]) { }
		public int length { get { return k.Length; } }

		public static AnimationCurve Linear(float t0, float v0, float t1, float v1)
		{
			float tan = t1 != t0 ? (v1 - v0) / (t1 - t0) : 0f;
			return new AnimationCurve(new Keyframe(t0, v0, 0f, tan), new Keyframe(t1, v1, tan, 0f));
		}

		// Cubic Hermite between neighbouring keys, using their out- and in-tangents, as Unity does;
		// before the first key and after the last, the curve holds their values.
		public float Evaluate(float time)
		{
			if (k.Length == 0) return 0f;
			if (k.Length == 1) return k[0].value;
			time = Mathf.Clamp(time, k[0].time, k[k.Length - 1].time);
			int i = 0;
			while (i < k.Length - 2 && time > k[i + 1].time) i++;
			Keyframe a = k[i], b = k[i + 1];
			float dt = b.time - a.time;
			if (dt <= 0f) return b.value;
			if (float.IsInfinity(a.outTangent) || float.IsInfinity(b.inTangent)) return time >= b.time ? b.value : a.value;
			float s = (time - a.time) / dt, s2 = s * s, s3 = s2 * s;
			return (2f * s3 - 3f * s2 + 1f) * a.value + (s3 - 2f * s2 + s) * a.outTangent * dt
				+ (-2f * s3 + 3f * s2) * b.value + (s3 - s2) * b.inTangent * dt;
		}
	}
}
