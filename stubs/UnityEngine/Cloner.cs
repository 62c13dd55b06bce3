// Stand-in for the Unity 4 engine (UnityEngine): what Object.Instantiate does (hierarchy copy, serialized fields, references remapped into the copy). Not the real engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	static class Cloner
	{
		static readonly object Skip = new object();
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Assembly engineAssembly = typeof(Object).Assembly;

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null)
			{
				// Objects outside a hierarchy get a shallow copy of every field here; Unity copies
				// only their serialized data.
				var copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
				copy.objName = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<(Component, Component)>();
			GameObject root;
			Engine.cloneDepth++;
			try
			{
				root = CloneObject(src, null, map, pairs);
				root.objName = src.name + "(Clone)";
				if (position.HasValue) root.transform.localPosition = position.Value;
				if (rotation.HasValue) root.transform.localRotation = rotation.Value;
				foreach (var (s, d) in pairs) CopyFields(s, d, map);
			}
			finally { Engine.cloneDepth--; }
			foreach (var (s, d) in pairs)
				if (d is MonoBehaviour mb) Engine.WakeNew(mb);
			return original is GameObject ? root : map[original];
		}

		static GameObject CloneObject(GameObject src, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			var go = new GameObject(src.name);
			go.activeSelfFlag = src.activeSelfFlag;
			go.tag = src.tag;
			go.layer = src.layer;
			Transform st = src.transform, t = go.transform;
			t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
			if (parent != null) { t.parentT = parent; parent.children.Add(t); }
			map[src] = go; map[st] = t;
			foreach (Component c in src.components.ToArray())
			{
				if (c is Transform || c.destroyed) continue;
				Component d = go.AddComponent(c.GetType());
				map[c] = d;
				pairs.Add((c, d));
			}
			foreach (Transform child in st.children.ToArray())
				if (!child.destroyed) CloneObject(child.go, t, map, pairs);
			return go;
		}

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			if (src is Behaviour sb) ((Behaviour)dst).SetEnabledSilently(sb.enabled);
			for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				CopyDeclared(t, src, dst, map, 0);
		}

		static void CopyDeclared(Type t, object src, object dst, Dictionary<Object, Object> map, int depth)
		{
			bool all = t.Assembly == engineAssembly;
			foreach (FieldInfo f in t.GetFields(Flags))
			{
				if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
				// Script types copy only public fields here; Unity also copies private fields
				// marked [SerializeField].
				if (!all && !f.IsPublic) continue;
				object v = CopyValue(f.GetValue(src), f.FieldType, map, depth);
				if (v != Skip) f.SetValue(dst, v);
			}
		}

		// Unity's serialization rules: primitives, strings, enums, structs, engine objects (remapped),
		// arrays and List<T> of those, [Serializable] classes of the scripts (copied deep); anything else keeps the new instance's value
		static object CopyValue(object v, Type ft, Dictionary<Object, Object> map, int depth)
		{
			if (!Serializable(ft)) return Skip;
			// A null field stays null here; Unity's serializer gives a null [Serializable] class
			// field a new instance.
			if (v == null) return null;
			if (v is Object o) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			Type vt = v.GetType();
			if (vt.IsValueType || v is string) return v;
			if (depth > 7) return null;
			if (v is Array arr)
			{
				Type et = vt.GetElementType();
				Array res = Array.CreateInstance(et, arr.Length);
				for (int i = 0; i < arr.Length; i++) { object e = CopyValue(arr.GetValue(i), et, map, depth + 1); if (e != Skip) res.SetValue(e, i); }
				return res;
			}
			if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type et = vt.GetGenericArguments()[0];
				var res = (IList)Activator.CreateInstance(vt);
				foreach (object x in (IList)v) { object e = CopyValue(x, et, map, depth + 1); res.Add(e == Skip ? null : e); }
				return res;
			}
			object inst = vt.GetConstructor(Flags & ~BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(vt, true) : RuntimeHelpers.GetUninitializedObject(vt);
			for (Type t = vt; t != null && t != typeof(object); t = t.BaseType) CopyDeclared(t, v, inst, map, depth + 1);
			return inst;
		}

		static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			if (t.IsValueType) return !t.IsGenericType;
			if (t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t) || t.Assembly == typeof(object).Assembly) return false;
			return t.IsDefined(typeof(SerializableAttribute), false);
		}
	}
}
