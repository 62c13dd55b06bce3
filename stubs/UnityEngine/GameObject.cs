// Stand-in for the Unity 4 engine (UnityEngine): GameObject (components, activation with OnEnable/OnDisable, tags, FindGameObject(s)WithTag, SendMessage). Not the real engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// GameObjects register with Engine on creation and always hold a Transform first in their
	/// component list. They count as prefab assets when built while a prefab builder runs, and
	/// activation changes are passed to Engine.ApplyActivation. Lookups skip destroyed components,
	/// and tag searches only see live, active objects.
	/// </summary>
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool asset;
		internal bool dontDestroy;
		string tagName = "Untagged";
		Transform tr;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			objName = name;
			asset = Engine.prefabDepth > 0;
			tr = new Transform();
			tr.go = this;
			components.Add(tr);
			Engine.Register(this);
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string is accepted as a tag here, and searching for an undefined tag gives null or
		/// an empty array. Unity instead throws for tags not defined in its tag manager.
		/// </summary>
		public string tag { get { return tagName; } set { tagName = value; } }
		public int layer { get; set; }

		internal bool IsAsset { get { return tr.root.gameObject.asset; } }
		internal bool IsLive { get { return !destroyed && !IsAsset; } }

		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = tr; t != null; t = t.parentT) if (!t.go.activeSelfFlag) return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (activeSelfFlag == value || destroyed) return;
			activeSelfFlag = value;
			Engine.ApplyActivation(this);
		}

		// components
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className)
		{
			Type t = Engine.FindType(className);
			if (t == null) { Engine.Error("AddComponent: class " + className + " not found"); return null; }
			return AddComponent(t);
		}
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			Engine.ComponentAdded(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		internal Component GetComponent(Type type)
		{
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T[] GetComponents<T>() where T : Component
		{
			var res = new List<T>();
			foreach (Component c in components) if (!c.destroyed && c is T tc) res.Add(tc);
			return res.ToArray();
		}
		public T GetComponentInChildren<T>() where T : Component { return (T)GetComponentInChildren(typeof(T)); }
		internal Component GetComponentInChildren(Type type)
		{
			if (activeInHierarchy || IsAsset)
			{
				Component c = GetComponent(type);
				if (c != null) return c;
			}
			foreach (Transform child in tr.children)
			{
				Component c = child.go.GetComponentInChildren(type);
				if (c != null) return c;
			}
			return null;
		}
		public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			var res = new List<T>();
			foreach (Component c in GetComponentsInChildren(typeof(T), includeInactive)) res.Add((T)c);
			return res.ToArray();
		}
		internal Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			var res = new List<Component>();
			CollectInChildren(type, includeInactive || IsAsset, res);
			return res.ToArray();
		}
		void CollectInChildren(Type type, bool includeInactive, List<Component> res)
		{
			if (!includeInactive && !activeInHierarchy) return;
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) res.Add(c);
			foreach (Transform child in tr.children) child.go.CollectInChildren(type, includeInactive, res);
		}

		// shortcuts
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		// messages
		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool got = Engine.SendToObject(this, methodName, value);
			if (!got && options == SendMessageOptions.RequireReceiver)
				Engine.Error("SendMessage " + methodName + " has no receiver!");
		}

		// finding
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Engine.LiveObjects()) if (go.tagName == tag && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var res = new List<GameObject>();
			foreach (GameObject go in Engine.LiveObjects()) if (go.tagName == tag && go.activeInHierarchy) res.Add(go);
			return res.ToArray();
		}
	}
}
