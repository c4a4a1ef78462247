// Stand-in for Unity's serialization rules and the copy that Object.Instantiate makes (headless; not a Unity type).
// Serialized fields: public (not readonly) or [SerializeField], not [NonSerialized], including inherited ones, of a
// serializable type (primitive, enum, string, Object, Unity value types, [Serializable] classes/structs, and arrays
// or List<T> of those). Instantiate clones the whole hierarchy: a new object of each kind, game components' serialized
// fields copied deeply, the engine's own components with all their fields (except [NoCopy] bookkeeping), references
// into the cloned hierarchy pointed at the clones, others kept; UnityEvents keep only their persistent calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.Events;

namespace UnityEngine
{
	internal static class Clone
	{
		internal static Object Instantiate(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject src = original as GameObject ?? (original is Component ? ((Component)original).go : null);
			if (src == null)
			{
				Object copy = (Object)New(original.GetType());
				map[original] = copy;
				CopyInto(original, copy, Fields(original.GetType(), true), map, 0);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			GameObject root = Tree(src, null, map);
			foreach (KeyValuePair<Object, Object> p in map)
			{
				Component from = p.Key as Component;
				if (ReferenceEquals(from, null)) continue;
				CopyInto(from, p.Value, Fields(from.GetType(), true), map, 0);
				if (from is Behaviour) ((Behaviour)p.Value).m_Enabled = ((Behaviour)from).m_Enabled;
			}
			root.name = src.name + "(Clone)";
			root.m_Transform.m_LocalPosition = place ? position : src.m_Transform.position;
			root.m_Transform.m_LocalRotation = place ? rotation : src.m_Transform.rotation;
			EngineHost.AddRoot(root);
			EngineHost.HierarchyChanged(root);
			return map[original];
		}

		static GameObject Tree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name, false);
			go.m_Active = src.m_Active;
			if (src.m_Transform is RectTransform) go.m_Transform.ReplaceWith(new RectTransform());
			map[src] = go;
			foreach (Component c in src.components)
				if (!c.destroyed) map[c] = c is Transform ? go.m_Transform : go.AddRaw(c.GetType());
			if ((object)parent != null) go.m_Transform.AttachRaw(parent);
			foreach (Transform child in src.m_Transform.children) Tree(child.go, go.m_Transform, map);
			return go;
		}

		static void CopyInto(object src, object dst, List<FieldInfo> fields, Dictionary<Object, Object> map, int depth)
		{
			foreach (FieldInfo f in fields) f.SetValue(dst, Copy(f.GetValue(src), map, depth));
		}

		static object Copy(object v, Dictionary<Object, Object> map, int depth)
		{
			if (v == null || v is string || v is Delegate) return v is Delegate ? null : v;
			Object o = v as Object;
			if (!ReferenceEquals(o, null)) { Object c; return map.TryGetValue(o, out c) ? c : o; }
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || depth > 10) return v;
			if (v is UnityEventBase)
			{
				UnityEventBase e = (UnityEventBase)New(t);
				e.CopyPersistentFrom((UnityEventBase)v, x => { Object c; return !ReferenceEquals(x, null) && map.TryGetValue(x, out c) ? c : x; });
				return e;
			}
			if (t.IsArray)
			{
				Array a = (Array)v, r = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) r.SetValue(Copy(a.GetValue(i), map, depth + 1), i);
				return r;
			}
			if (IsList(t))
			{
				IList r = (IList)Activator.CreateInstance(t);
				foreach (object x in (IList)v) if (!(x is Delegate)) r.Add(Copy(x, map, depth + 1));
				return r;
			}
			bool engine = IsEngine(t);
			if (engine ? t.IsValueType : !t.IsDefined(typeof(SerializableAttribute), false)) return v;
			object dst = New(t);
			CopyInto(v, dst, Fields(t, true), map, depth + 1);
			return dst;
		}

		// Unity's serializer never leaves a serialized field of a class type null on a new component:
		// strings become "", arrays and lists empty, [Serializable] classes (UnityEvents among them) new instances.
		internal static void FillNulls(object o, int depth = 0)
		{
			foreach (FieldInfo f in Fields(o.GetType(), false))
			{
				Type t = f.FieldType;
				if (f.GetValue(o) != null || t.IsValueType || typeof(Object).IsAssignableFrom(t)) continue;
				object v = t == typeof(string) ? "" : t.IsArray ? Array.CreateInstance(t.GetElementType(), 0) : New(t);
				if (!IsList(t) && !t.IsArray && depth < 5) FillNulls(v, depth + 1);
				f.SetValue(o, v);
			}
		}

		internal static object New(Type t)
		{
			if (t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
				return Activator.CreateInstance(t, true);
			return RuntimeHelpers.GetUninitializedObject(t);
		}

		static bool IsEngine(Type t) { return t.Assembly == typeof(Object).Assembly; }
		internal static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

		internal static bool CanSerialize(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract) return false;
			if (t.IsArray || IsList(t))
			{
				Type e = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
				return (!t.IsArray || t.GetArrayRank() == 1) && !e.IsArray && !IsList(e) && CanSerialize(e);
			}
			if (t.Assembly == typeof(object).Assembly) return false;
			return IsEngine(t) && (t.IsValueType || t == typeof(AnimationCurve)) || t.IsDefined(typeof(SerializableAttribute), false);
		}

		static bool Stop(Type t)
		{
			return t == typeof(object) || t == typeof(ValueType) || t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour)
				|| t == typeof(MonoBehaviour) || t == typeof(ScriptableObject);
		}

		static readonly Dictionary<Type, List<FieldInfo>>[] cache = { new Dictionary<Type, List<FieldInfo>>(), new Dictionary<Type, List<FieldInfo>>() };

		// Base class fields first. engineAll: fields declared in the engine's own types are all taken (for copying).
		internal static List<FieldInfo> Fields(Type type, bool engineAll)
		{
			List<FieldInfo> list;
			if (cache[engineAll ? 1 : 0].TryGetValue(type, out list)) return list;
			list = new List<FieldInfo>();
			for (Type t = type; t != null && !Stop(t); t = t.BaseType)
			{
				int at = 0;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsDefined(typeof(NoCopyAttribute), false)) continue;
					bool take = engineAll && IsEngine(t)
						|| (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly && CanSerialize(f.FieldType);
					if (take) list.Insert(at++, f);
				}
			}
			cache[engineAll ? 1 : 0][type] = list;
			return list;
		}
	}
}
