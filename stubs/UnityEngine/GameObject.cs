// Stand-in for Unity's UnityEngine.GameObject (headless): components, active state (activeSelf, activeInHierarchy,
// SetActive with Awake/OnEnable/OnDisable), AddComponent (honours [RequireComponent]; adding a RectTransform replaces
// the Transform, as in Unity), GetComponent* (interfaces too), Find and SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Keeps all components, the Transform first, in one list that GetComponent and its relatives
	/// scan in order, skipping any component flagged destroyed; the child searches walk the
	/// hierarchy depth first with an explicit stack, and AddComponent adds any [RequireComponent]
	/// types before the requested one and, for a Transform type, returns the m_Transform field,
	/// swapping in a RectTransform first when one is asked for.
	/// </summary>
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_Active = true;
		// The scene of a root object (null: an asset); a child belongs to its root's scene.
		internal SceneData scene;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool register)
		{
			this.name = name;
			m_Transform = new Transform();
			m_Transform.go = this;
			components.Add(m_Transform);
			if (register) EngineHost.AddRoot(this);
		}

		public Transform transform { get { return m_Transform; } }
		public bool activeSelf { get { return m_Active; } }
		public bool activeInHierarchy
		{
			get { return !destroyed && m_Active && ((object)m_Transform.m_Parent == null || m_Transform.m_Parent.go.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (m_Active == value) return;
			bool was = activeInHierarchy;
			m_Active = value;
			if (activeInHierarchy != was) EngineHost.HierarchyChanged(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type need in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
					if (need != null && GetComponent(need) == null) AddComponent(need);
			if (typeof(Transform).IsAssignableFrom(type))
			{
				if (type == typeof(RectTransform) && !(m_Transform is RectTransform)) m_Transform.ReplaceWith(new RectTransform());
				return m_Transform;
			}
			Component c = AddRaw(type);
			EngineHost.Refresh(c);
			return c;
		}

		internal Component AddRaw(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Clone.FillNulls(c);
			c.go = this;
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T && !c.destroyed) return (T)(object)c;
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in components) if (c is T && !c.destroyed) list.Add((T)(object)c);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive)
		{
			T[] all = Collect<T>(includeInactive, true);
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return Collect<T>(includeInactive, false); }

		// Depth first, this object before its children; inactive objects only when asked for.
		T[] Collect<T>(bool includeInactive, bool firstOnly)
		{
			List<T> found = new List<T>();
			Stack<Transform> todo = new Stack<Transform>();
			todo.Push(m_Transform);
			while (todo.Count > 0 && !(firstOnly && found.Count > 0))
			{
				Transform t = todo.Pop();
				if (!includeInactive && !t.go.activeInHierarchy) continue;
				foreach (Component c in t.go.components) if (c is T && !c.destroyed) found.Add((T)(object)c);
				for (int i = t.children.Count - 1; i >= 0; i--) todo.Push(t.children[i]);
			}
			return found.ToArray();
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = m_Transform; (object)t != null; t = t.m_Parent)
			{
				if (!t.go.activeInHierarchy) continue;
				T c = t.go.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value)
		{
			if (!activeInHierarchy) return;
			if (!EngineHost.SendToAll(this, methodName, value == null ? new object[0] : new[] { value }))
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// An active object by name; a name with '/' is matched as the end of a hierarchy path.
		public static GameObject Find(string name) { return EngineHost.Find(name.TrimStart('/')); }
	}
}
