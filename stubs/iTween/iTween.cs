// Stand-in for iTween (tweens of position, scale and rotation over game time, shakes, easing, loops, oncomplete): own small code, not the plugin.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// A tween is an iTween component on the object: it waits `delay`, takes its start values, runs `time` seconds of
// game time through the ease, then sends `oncomplete` and removes itself (a looping one starts over instead).
public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic, easeInQuart, easeOutQuart,
		easeInOutQuart, easeInQuint, easeOutQuint, easeInOutQuint, easeInSine, easeOutSine, easeInOutSine, easeInExpo,
		easeOutExpo, easeInOutExpo, easeInCirc, easeOutCirc, easeInOutCirc, linear, spring, bounce, easeInBounce,
		easeOutBounce, easeInOutBounce, easeInBack, easeOutBack, easeInOutBack, elastic, easeInElastic, easeOutElastic,
		easeInOutElastic, punch
	}
	public enum LoopType { none, loop, pingPong }

	public string type, method;		// "move" "scale" "rotate" "shake", and "to" "from" "position" "rotation"
	public float time = 1f, delay;
	public EaseType easeType = EaseType.easeOutExpo;
	public LoopType loopType = LoopType.none;
	public bool isLocal, isRunning;

	Dictionary<string, object> args;
	Vector3 from, to, end;
	float waited, elapsed;
	bool begun, reverse, done;
	/// <summary>
	/// Every shake draws from this one generator with a fixed seed, so each run repeats the same
	/// shake offsets; iTween draws them from UnityEngine.Random.
	/// </summary>
	static readonly System.Random shakeRandom = new System.Random(1);

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		// An odd trailing argument is dropped here without notice, whereas iTween logs an error
		// and returns null when the count is odd.
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move", "to"); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale", "to"); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, "scale", "from"); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate", "to"); }
	public static void ShakeRotation(GameObject target, Vector3 amount, float time) { ShakeRotation(target, Hash("amount", amount, "time", time)); }
	public static void ShakeRotation(GameObject target, Hashtable args) { Launch(target, args, "shake", "rotation"); }

	public static void Stop(GameObject target)
	{
		if (!target) return;
		foreach (iTween t in target.GetComponents<iTween>()) t.Kill();
	}

	/// <summary>
	/// This stub reads only time, delay, easetype, looptype and islocal here, plus the goal key, x,
	/// y, z and the three oncomplete keys in Goal and Callback; other keys that iTween takes, such
	/// as speed, onstart and onupdate, have no effect.
	/// </summary>
	static void Launch(GameObject target, Hashtable h, string type, string method)
	{
		if (!target) return;
		Dictionary<string, object> a = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
		foreach (DictionaryEntry e in h) a[e.Key.ToString()] = e.Value;
		iTween t = target.AddComponent<iTween>();
		t.type = type; t.method = method; t.args = a;
		object v;
		if (a.TryGetValue("time", out v)) t.time = Convert.ToSingle(v);
		if (a.TryGetValue("delay", out v)) t.delay = Convert.ToSingle(v);
		if (a.TryGetValue("easetype", out v)) t.easeType = v is string ? (EaseType)Enum.Parse(typeof(EaseType), (string)v, true) : (EaseType)Convert.ToInt32(v);
		if (a.TryGetValue("looptype", out v)) t.loopType = v is string ? (LoopType)Enum.Parse(typeof(LoopType), (string)v, true) : (LoopType)Convert.ToInt32(v);
		if (a.TryGetValue("islocal", out v)) t.isLocal = Convert.ToBoolean(v);
		if (method == "from")
		{
			t.end = target.transform.localScale;
			target.transform.localScale = t.Goal(t.end, "scale");
		}
	}

	// The goal from the args: a Vector3 or a Transform under `key`, then single x/y/z keys.
	Vector3 Goal(Vector3 current, string key)
	{
		Vector3 g = current;
		object v;
		if (args.TryGetValue(key, out v))
		{
			if (v is Vector3) g = (Vector3)v;
			else if (v is Transform)
			{
				Transform tr = (Transform)v;
				g = key == "position" ? (isLocal ? tr.localPosition : tr.position) : key == "rotation" ? (isLocal ? tr.localEulerAngles : tr.eulerAngles) : tr.localScale;
			}
		}
		if (args.TryGetValue("x", out v)) g.x = Convert.ToSingle(v);
		if (args.TryGetValue("y", out v)) g.y = Convert.ToSingle(v);
		if (args.TryGetValue("z", out v)) g.z = Convert.ToSingle(v);
		return g;
	}

	Vector3 Current()
	{
		Transform t = transform;
		if (type == "scale") return t.localScale;
		if (type == "move" || method == "position") return isLocal ? t.localPosition : t.position;
		return isLocal ? t.localEulerAngles : t.eulerAngles;
	}

	void Set(Vector3 v)
	{
		Transform t = transform;
		if (type == "scale") t.localScale = v;
		else if (type == "move" || method == "position") { if (isLocal) t.localPosition = v; else t.position = v; }
		else if (isLocal) t.localEulerAngles = v;
		else t.eulerAngles = v;
	}

	void Begin()
	{
		foreach (iTween other in GetComponents<iTween>())
			if (other != this && other.isRunning && !other.done && other.type == type)
			{
				if (other.method == method && SameArgs(other.args)) { Kill(); return; }	// the same tween asked for again (from an Update): it runs on
				other.Kill();
			}
		from = Current();
		if (type == "scale") to = method == "from" ? end : Goal(from, "scale");
		else if (type == "move") to = Goal(from, "position");
		else if (type == "shake") to = Goal(Vector3.zero, "amount");
		else
		{
			to = Goal(from, "rotation");	// the short way round, as iTween does
			to = new Vector3(from.x + DeltaAngle(from.x, to.x), from.y + DeltaAngle(from.y, to.y), from.z + DeltaAngle(from.z, to.z));
		}
	}

	bool SameArgs(Dictionary<string, object> other)
	{
		if (other.Count != args.Count) return false;
		foreach (KeyValuePair<string, object> a in args)
		{
			object v;
			if (!other.TryGetValue(a.Key, out v) || (!Equals(v, a.Value) && a.Key != "id")) return false;
		}
		return true;
	}

	static float DeltaAngle(float a, float b) { float d = (b - a) % 360f; if (d > 180f) d -= 360f; if (d < -180f) d += 360f; return d; }

	void Apply(float p)
	{
		if (type == "shake")
		{
			float k = 1f - p;
			Set(p >= 1f ? from : from + new Vector3(Rand(to.x) * k, Rand(to.y) * k, Rand(to.z) * k));
			return;
		}
		float e = Ease(easeType, p);
		Set(from + (to - from) * e);
	}

	static float Rand(float amount) { return (float)(shakeRandom.NextDouble() * 2.0 - 1.0) * amount; }

	void Kill() { done = true; isRunning = false; Destroy(this); }

	void Update()
	{
		if (done) return;
		if (args == null) { Kill(); return; }	// a copy made by Instantiate carries no tween
		float dt = Time.deltaTime;
		if (!isRunning)
		{
			waited += dt;
			if (waited < delay) return;
			dt = waited - delay;
			isRunning = true;
			if (!begun) { begun = true; Begin(); if (done) return; }
		}
		elapsed += dt;
		float p = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
		Apply(reverse ? 1f - p : p);
		if (p < 1f) return;
		if (loopType == LoopType.none || type == "shake") { Kill(); Callback(); return; }
		Callback();
		elapsed = 0f; waited = 0f; isRunning = false;
		if (loopType == LoopType.pingPong) reverse = !reverse; else Apply(0f);
	}

	void Callback()
	{
		object name, target, param;
		if (!args.TryGetValue("oncomplete", out name) || !(name is string)) return;
		args.TryGetValue("oncompletetarget", out target);
		GameObject go = target as GameObject;
		if (target == null) go = gameObject;
		if (!go) return;
		if (args.TryGetValue("oncompleteparams", out param) && param != null)
			go.SendMessage((string)name, param, SendMessageOptions.DontRequireReceiver);
		else
			go.SendMessage((string)name, SendMessageOptions.DontRequireReceiver);
	}

	// In(t) for each family; Out(t) = 1 - In(1 - t); InOut joins the two halves.
	static float Ease(EaseType e, float t)
	{
		switch (e)
		{
			case EaseType.linear: return t;
			case EaseType.spring: return (Mathf.Sin(t * Mathf.PI * (0.2f + 2.5f * t * t * t)) * Mathf.Pow(1f - t, 2.2f) + t) * (1f + 1.2f * (1f - t));
			case EaseType.bounce: return 1f - In(EaseType.easeInBounce, 1f - t);
			case EaseType.elastic: case EaseType.punch: return 1f - In(EaseType.easeInElastic, 1f - t);
		}
		int family = (int)e / 3 * 3, kind = (int)e % 3;
		if (e >= EaseType.easeInBounce) { family = e < EaseType.easeInBack ? (int)EaseType.easeInBounce : e < EaseType.elastic ? (int)EaseType.easeInBack : (int)EaseType.easeInElastic; kind = (int)e - family; }
		EaseType f = (EaseType)family;
		if (kind == 0) return In(f, t);
		if (kind == 1) return 1f - In(f, 1f - t);
		return t < 0.5f ? In(f, 2f * t) / 2f : 1f - In(f, 2f - 2f * t) / 2f;
	}

	static float In(EaseType family, float t)
	{
		switch (family)
		{
			case EaseType.easeInQuad: return t * t;
			case EaseType.easeInCubic: return t * t * t;
			case EaseType.easeInQuart: return t * t * t * t;
			case EaseType.easeInQuint: return t * t * t * t * t;
			case EaseType.easeInSine: return 1f - Mathf.Cos(t * Mathf.PI / 2f);
			case EaseType.easeInExpo: return t <= 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
			case EaseType.easeInCirc: return 1f - Mathf.Sqrt(Mathf.Max(0f, 1f - t * t));
			case EaseType.easeInBack: return t * t * (2.70158f * t - 1.70158f);
			case EaseType.easeInElastic: return t <= 0f || t >= 1f ? t : -Mathf.Pow(2f, 10f * (t - 1f)) * Mathf.Sin((t - 1.075f) * 2f * Mathf.PI / 0.3f);
			case EaseType.easeInBounce:
				float u = 1f - t, b;	// In = 1 - Out(1 - t), Out the usual four arcs
				if (u < 1f / 2.75f) b = 7.5625f * u * u;
				else if (u < 2f / 2.75f) { u -= 1.5f / 2.75f; b = 7.5625f * u * u + 0.75f; }
				else if (u < 2.5f / 2.75f) { u -= 2.25f / 2.75f; b = 7.5625f * u * u + 0.9375f; }
				else { u -= 2.625f / 2.75f; b = 7.5625f * u * u + 0.984375f; }
				return 1f - b;
		}
		return t;
	}
}
