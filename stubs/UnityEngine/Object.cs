// Stand-in for Unity's UnityEngine.Object (headless): name, Unity's null rule (a destroyed object compares equal to
// null and is false as a bool), Destroy (takes effect at the end of the frame), DontDestroyOnLoad, FindObjectOfType
// and Instantiate (a deep copy of the whole hierarchy, see Clone.cs).
using System;

namespace UnityEngine
{
	public class Object
	{
		[NoCopy] string m_Name = "";
		[NoCopy] internal bool destroyed;

		public string name
		{
			get { Component c = this as Component; return (object)c != null && (object)c.go != null ? c.go.name : m_Name; }
			set { Component c = this as Component; if ((object)c != null && (object)c.go != null) c.go.name = value; else m_Name = value; }
		}

		public override string ToString() { return destroyed ? "null" : name + " (" + GetType().FullName + ")"; }

		public override bool Equals(object other)
		{
			if (other != null && !(other is Object)) return false;
			return this == (Object)other;
		}
		public override int GetHashCode() { return base.GetHashCode(); }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator ==(Object x, Object y)
		{
			bool xn = IsNull(x), yn = IsNull(y);
			return xn || yn ? xn && yn : ReferenceEquals(x, y);
		}
		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public static implicit operator bool(Object exists) { return !IsNull(exists); }

		public static void Destroy(Object obj) { if (!ReferenceEquals(obj, null)) EngineHost.QueueDestroy(obj); }

		public static void DontDestroyOnLoad(Object target) { EngineHost.KeepOnLoad(target); }

		// Only components on objects active in the hierarchy of the loaded scenes, as Unity.
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in EngineHost.AllObjects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			}
			return null;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		public static T Instantiate<T>(T original) where T : Object { return (T)Clone.Instantiate(original, false, default(Vector3), default(Quaternion)); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Clone.Instantiate(original, true, position, rotation);
		}
	}

	// Engine bookkeeping that Instantiate does not copy (not Unity's).
	[AttributeUsage(AttributeTargets.Field)]
	internal sealed class NoCopyAttribute : Attribute { }
}
