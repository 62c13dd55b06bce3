// Stand-in for the Unity 4 engine (UnityEngine): Engine, the player loop the host drives (scenes, prefab assets, frames, lifecycle messages, coroutines, Invoke, destroy queue). Not the real engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host drives a player loop by calling Frame(dt). Each frame reads input and runs Start
	/// for newly running behaviours. It then does fixed steps of FixedUpdate plus Physics.Step,
	/// runs Start again, then Update, coroutines, Invokes, LateUpdate and OnGUI. After that it
	/// destroys due objects and performs queued level loads. Lifecycle methods are found by
	/// reflection and cached per type. Behaviours created while a scene builds get Awake and
	/// OnEnable only after the build returns. Objects built under a prefab builder are assets that
	/// never wake. A host LoadLevel call loads at once, while game requests wait for the end of a
	/// frame.
	/// </summary>
	public static class Engine
	{
		public static bool QuitRequested;
		public static Action<string> Output = Console.WriteLine;

		internal static int prefabDepth, sceneDepth, cloneDepth;
		internal static int loadedLevel;
		internal static readonly List<int> pendingLoads = new List<int>();
		internal static readonly List<bool> pendingAdditive = new List<bool>();

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> pendingWake = new List<MonoBehaviour>();
		internal static readonly List<Collider> colliders = new List<Collider>();
		internal static readonly List<Rigidbody> bodies = new List<Rigidbody>();
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);
		static float fixedAccum;

		// ---------------- host API
		public static void RegisterScene(int index, Action build) { scenes[index] = build; }
		public static void RegisterPrefab(string path, Func<GameObject> build) { prefabBuilders[path] = build; prefabs.Remove(path); }
		internal static int SceneCount { get { return scenes.Count; } }

		public static void LoadLevel(int index) { DoLoad(index, false); }

		public static List<GameObject> LiveObjects()
		{
			var res = new List<GameObject>();
			foreach (GameObject go in objects) if (!go.destroyed && !go.IsAsset) res.Add(go);
			return res;
		}

		public static void Frame(float dt)
		{
			Time.frameCount++;
			Input.BeginFrame();
			float scaled = dt * Time.timeScale;
			Time.deltaTime = scaled;
			Time.time += scaled;
			StartPhase();
			fixedAccum += scaled;
			// Unlike Unity, which caps catch-up with Time.maximumDeltaTime, this runs as many
			// fixed steps as the accumulated scaled time covers. The 1e-6 slack lets a float sum
			// landing just under 0.02 still count as one 0.02 step.
			while (fixedAccum >= Time.fixedDeltaTime - 1e-6f)
			{
				fixedAccum -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (MonoBehaviour mb in behaviours.ToArray())
					if (mb.started && Runs(mb)) Call(mb, Info(mb).fixedUpdate);
				Physics.Step(Time.fixedDeltaTime);
				Time.deltaTime = scaled;
			}
			StartPhase();
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.started && Runs(mb)) Call(mb, Info(mb).update);
			CoroutinePhase();
			InvokePhase();
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.started && Runs(mb)) Call(mb, Info(mb).lateUpdate);
			// OnGUI runs once per frame here, whereas Unity calls it once per GUI event, at least
			// twice a frame.
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (Runs(mb)) Call(mb, Info(mb).onGUI);
			ProcessDestroyQueue();
			behaviours.RemoveAll(b => b.destroyed);
			objects.RemoveAll(g => g.destroyed);
			while (pendingLoads.Count > 0)
			{
				int idx = pendingLoads[0]; bool add = pendingAdditive[0];
				pendingLoads.RemoveAt(0); pendingAdditive.RemoveAt(0);
				DoLoad(idx, add);
			}
		}

		static bool Runs(MonoBehaviour mb) { return mb.onEnabled && !mb.destroyed && mb.go.activeInHierarchy; }

		static void StartPhase()
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.started || !Runs(mb)) continue;
				mb.started = true;
				MethodInfo m = Info(mb).start;
				if (m == null) continue;
				object r = Call(mb, m);
				if (r is IEnumerator e) StartCoroutine(mb, e, null);
			}
		}

		// ---------------- scenes and prefabs
		// game code's loads happen at the end of the (next) frame, as in Unity
		internal static void RequestLoad(int index, bool additive) { pendingLoads.Add(index); pendingAdditive.Add(additive); }

		static void DoLoad(int index, bool additive)
		{
			Action build;
			if (!scenes.TryGetValue(index, out build))
			{
				Error("Level '" + index + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			if (!additive)
			{
				foreach (GameObject go in LiveObjects())
					if (!go.destroyed && go.transform.parent == null && !go.dontDestroy) DestroyNow(go);
				destroyQueue.RemoveAll(d => !d.obj);
			}
			loadedLevel = index;
			sceneDepth++;
			try { build(); }
			catch (Exception e) { LogException(e); }
			finally { sceneDepth--; }
			if (sceneDepth == 0) FlushPendingWake();
		}

		static void FlushPendingWake()
		{
			while (pendingWake.Count > 0)
			{
				var list = pendingWake.ToArray();
				pendingWake.Clear();
				foreach (MonoBehaviour mb in list) mb.deferred = false;
				foreach (MonoBehaviour mb in list) Activate(mb);
			}
		}

		internal static GameObject LoadPrefab(string path)
		{
			GameObject go;
			if (prefabs.TryGetValue(path, out go) && go) return go;
			Func<GameObject> build;
			if (!prefabBuilders.TryGetValue(path, out build)) return null;
			prefabDepth++;
			try { go = build(); }
			catch (Exception e) { LogException(e); go = null; }
			finally { prefabDepth--; }
			if (go != null) { go.asset = true; prefabs[path] = go; }
			return go;
		}

		// ---------------- object model
		internal static void Register(GameObject go) { objects.Add(go); }

		internal static List<GameObject> Subtree(GameObject root)
		{
			var res = new List<GameObject>();
			AddSubtree(root.transform, res);
			return res;
		}
		static void AddSubtree(Transform t, List<GameObject> res)
		{
			res.Add(t.go);
			foreach (Transform c in t.children) AddSubtree(c, res);
		}

		internal static void ComponentAdded(Component c)
		{
			if (c is Collider col) colliders.Add(col);
			if (c is Rigidbody rb) bodies.Add(rb);
			if (cloneDepth > 0) return;
			if (c is MonoBehaviour mb) WakeNew(mb);
		}

		internal static void WakeNew(MonoBehaviour mb)
		{
			if (!mb.go.IsLive) return;
			if (sceneDepth > 0) { mb.deferred = true; pendingWake.Add(mb); return; }
			Activate(mb);
		}

		internal static void Activate(MonoBehaviour mb)
		{
			if (mb.deferred || mb.destroyed || !mb.go.IsLive || !mb.go.activeInHierarchy) return;
			if (!mb.awoken)
			{
				mb.awoken = true;
				behaviours.Add(mb);
				Call(mb, Info(mb).awake);
			}
			if (mb.enabled && !mb.onEnabled && !mb.destroyed && mb.go.activeInHierarchy)
			{
				mb.onEnabled = true;
				Call(mb, Info(mb).onEnable);
			}
		}

		// the object goes inactive or away: its coroutines stop, OnDisable if it was enabled
		internal static void Deactivate(MonoBehaviour mb)
		{
			StopCoroutines(mb, null);
			if (!mb.onEnabled) return;
			mb.onEnabled = false;
			Call(mb, Info(mb).onDisable);
		}

		internal static void EnabledChanged(MonoBehaviour mb)
		{
			if (!mb.awoken || !mb.go.activeInHierarchy || !mb.go.IsLive) return;
			if (mb.enabled && !mb.onEnabled) { mb.onEnabled = true; Call(mb, Info(mb).onEnable); }
			else if (!mb.enabled && mb.onEnabled) { mb.onEnabled = false; Call(mb, Info(mb).onDisable); }
		}

		// after SetActive or a new parent; idempotent: wakes/enables what is now active, disables what is now inactive
		internal static void ApplyActivation(GameObject go)
		{
			if (!go.IsLive) return;
			foreach (GameObject g in Subtree(go))
			{
				if (g.destroyed) continue;
				bool now = g.activeInHierarchy;
				foreach (Component c in g.components.ToArray())
				{
					if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
					if (now) Activate(mb);
					else Deactivate(mb);
				}
			}
		}

		// ---------------- destroy
		struct PendingDestroy { public Object obj; public float at; }
		static readonly List<PendingDestroy> destroyQueue = new List<PendingDestroy>();

		internal static void QueueDestroy(Object obj, float t)
		{
			destroyQueue.Add(new PendingDestroy { obj = obj, at = t > 0f ? Time.time + t : float.NegativeInfinity });
		}

		static void ProcessDestroyQueue()
		{
			for (int guard = 0; guard < 100; guard++)
			{
				var due = new List<Object>();
				for (int i = 0; i < destroyQueue.Count; i++)
					if (destroyQueue[i].at <= Time.time) { due.Add(destroyQueue[i].obj); destroyQueue.RemoveAt(i); i--; }
				if (due.Count == 0) break;
				foreach (Object o in due) DestroyNow(o);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				var sub = Subtree(go);
				foreach (GameObject g in sub)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour mb && !mb.destroyed) Deactivate(mb);
				foreach (GameObject g in sub)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Call(mb, Info(mb).onDestroy);
				if (go.destroyed) return;
				Transform p = go.transform.parentT;
				if (p != null) { p.children.RemoveAll(x => ReferenceEquals(x, go.transform)); go.transform.parentT = null; }
				foreach (GameObject g in sub)
				{
					foreach (Component c in g.components) { c.destroyed = true; if (c is MonoBehaviour mb) CancelInvokes(mb, null); }
					g.destroyed = true;
				}
			}
			else if (obj is Component c)
			{
				if (c is Transform) { Error("Can't destroy Transform component of '" + c.name + "'."); return; }
				if (c is MonoBehaviour mb)
				{
					Deactivate(mb);
					if (mb.awoken) Call(mb, Info(mb).onDestroy);
					CancelInvokes(mb, null);
				}
				c.go?.components.RemoveAll(x => ReferenceEquals(x, c));
				c.destroyed = true;
			}
			else obj.destroyed = true;
		}

		// ---------------- reflection and messages
		internal sealed class TypeInfo
		{
			public MethodInfo awake, onEnable, start, update, fixedUpdate, lateUpdate, onGUI, onDisable, onDestroy;
		}
		static readonly Dictionary<Type, TypeInfo> infos = new Dictionary<Type, TypeInfo>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static TypeInfo Info(MonoBehaviour mb)
		{
			Type t = mb.GetType();
			TypeInfo ti;
			if (infos.TryGetValue(t, out ti)) return ti;
			ti = new TypeInfo
			{
				awake = NoArg(t, "Awake"), onEnable = NoArg(t, "OnEnable"), start = NoArg(t, "Start"),
				update = NoArg(t, "Update"), fixedUpdate = NoArg(t, "FixedUpdate"), lateUpdate = NoArg(t, "LateUpdate"),
				onGUI = NoArg(t, "OnGUI"), onDisable = NoArg(t, "OnDisable"), onDestroy = NoArg(t, "OnDestroy"),
			};
			infos[t] = ti;
			return ti;
		}
		static MethodInfo NoArg(Type t, string name)
		{
			foreach (MethodInfo m in Methods(t, name)) if (m.GetParameters().Length == 0) return m;
			return null;
		}

		// the methods of that name declared closest to the runtime type
		internal static MethodInfo[] Methods(Type t, string name)
		{
			MethodInfo[] res;
			if (methodCache.TryGetValue((t, name), out res)) return res;
			res = new MethodInfo[0];
			for (Type b = t; b != null && b != typeof(MonoBehaviour) && b != typeof(Behaviour) && b != typeof(Component) && b != typeof(Object); b = b.BaseType)
			{
				var found = new List<MethodInfo>();
				foreach (MethodInfo m in b.GetMethods(Flags))
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) found.Add(m);
				if (found.Count > 0) { res = found.ToArray(); break; }
			}
			methodCache[(t, name)] = res;
			return res;
		}

		internal static object Call(object target, MethodInfo m, params object[] args)
		{
			if (m == null) return null;
			try { return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args.Length == 0 ? null : args, null); }
			catch (Exception e) { LogException(e); return null; }
		}

		// calls the named method with the value (or without, if it takes none); returns its result
		internal static object CallMethod(object target, string name, object value, out bool found)
		{
			found = false;
			MethodInfo[] ms = Methods(target.GetType(), name);
			MethodInfo zero = null, one = null;
			foreach (MethodInfo m in ms)
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 0) zero = m;
				else if (value == null ? !ps[0].ParameterType.IsValueType || Nullable.GetUnderlyingType(ps[0].ParameterType) != null : ps[0].ParameterType.IsInstanceOfType(value)) one = m;
			}
			if (value != null && one != null) { found = true; return Call(target, one, value); }
			if (zero != null) { found = true; return Call(target, zero); }
			if (one != null) { found = true; return Call(target, one, new object[] { null }); }
			if (ms.Length > 0)
			{
				found = true;
				ParameterInfo p = ms[0].GetParameters()[0];
				Error("Failed to call function " + name + " of class " + target.GetType().Name + ": the argument does not fit " + p.ParameterType.Name);
			}
			return null;
		}

		internal static bool SendToObject(GameObject go, string name, object value)
		{
			if (go.destroyed || !go.activeInHierarchy) return false;
			bool any = false;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour mb) || c.destroyed) continue;
				object r = CallMethod(mb, name, value, out bool found);
				if (!found) continue;
				any = true;
				if (r is IEnumerator e) StartCoroutine(mb, e, null);
			}
			return any;
		}

		internal static void Error(string message) { Output("Error: " + message); }

		internal static void LogException(Exception e)
		{
			while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			Error(e.GetType().Name + ": " + e.Message);
			string trace = e.StackTrace ?? "";
			int cut = trace.IndexOf("   at System.Reflection.", StringComparison.Ordinal);
			Console.Error.WriteLine(e.GetType().FullName + ": " + e.Message + "\n" + (cut >= 0 ? trace.Substring(0, cut) : trace));
		}

		static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();
		internal static Type FindType(string name)
		{
			Type t;
			if (typeCache.TryGetValue(name, out t)) return t;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
				foreach (Type x in types)
					if (x != null && x.Name == name && !x.IsNested && typeof(Component).IsAssignableFrom(x))
					{
						if (t == null || a.GetName().Name == "Assembly-CSharp") t = x;
					}
			}
			typeCache[name] = t;
			return t;
		}

		// ---------------- coroutines
		static readonly List<Coroutine> coroutines = new List<Coroutine>();

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string name)
		{
			var co = new Coroutine { routine = routine, owner = mb, methodName = name };
			if (routine == null) { co.done = true; return co; }
			if (mb.destroyed || !mb.go.activeInHierarchy)
			{
				Error("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				co.done = true;
				return co;
			}
			coroutines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			co.lastStep = Time.frameCount;
			co.waitFor = null;
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { LogException(e); more = false; }
			if (co.done) return;
			if (!more) { Finish(co); return; }
			object cur = co.routine.Current;
			// Only WaitForSeconds and nested coroutines delay a routine. Anything else, including
			// what Unity times separately such as WaitForEndOfFrame or WaitForFixedUpdate, just
			// resumes at the next frame's coroutine phase.
			if (cur is WaitForSeconds w) { co.waitFor = w; co.resumeAt = Time.time + w.seconds; }
			else if (cur is Coroutine c) { co.waitFor = c; }
		}

		static void Finish(Coroutine co)
		{
			co.done = true;
			foreach (Coroutine w in coroutines.ToArray())
				if (!w.done && w.waitFor == co && w.lastStep != Time.frameCount) Step(w);
		}

		static void CoroutinePhase()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done || co.lastStep == Time.frameCount) continue;
				if (co.waitFor is WaitForSeconds && Time.time < co.resumeAt) continue;
				if (co.waitFor is Coroutine c && !c.done) continue;
				Step(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static void StopCoroutines(MonoBehaviour mb, string name)
		{
			foreach (Coroutine co in coroutines)
				if (co.owner == (object)mb && !co.done && (name == null || co.methodName == name)) co.done = true;
		}

		// ---------------- Invoke
		sealed class PendingInvoke { public MonoBehaviour mb; public string name; public float at; public bool cancelled; }
		static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();

		internal static void AddInvoke(MonoBehaviour mb, string name, float time)
		{
			invokes.Add(new PendingInvoke { mb = mb, name = name, at = Time.time + time });
		}
		internal static void CancelInvokes(MonoBehaviour mb, string name)
		{
			foreach (PendingInvoke p in invokes) if (p.mb == (object)mb && (name == null || p.name == name)) p.cancelled = true;
		}

		internal static bool IsInvoking(MonoBehaviour mb, string name)
		{
			return invokes.Exists(p => !p.cancelled && p.mb == (object)mb && p.name == name);
		}

		static void InvokePhase()
		{
			foreach (PendingInvoke p in invokes.ToArray())
			{
				if (p.cancelled || p.mb.destroyed) { p.cancelled = true; continue; }
				if (Time.time < p.at) continue;
				p.cancelled = true;
				MethodInfo m = NoArg(p.mb.GetType(), p.name);
				if (m == null) { Error("Trying to Invoke method: " + p.mb.GetType().Name + "." + p.name + " couldn't be called."); continue; }
				object r = Call(p.mb, m);
				if (r is IEnumerator e) StartCoroutine(p.mb, e, null);
			}
			invokes.RemoveAll(p => p.cancelled);
		}
	}
}
