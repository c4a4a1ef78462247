// Stand-in for Unity's UnityEngine.Component, Behaviour and MonoBehaviour (headless): the component side of the
// GameObject API, enabled with OnEnable/OnDisable, coroutines (see Coroutines.cs) and Invoke/CancelInvoke.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		[NoCopy] internal GameObject go;
		// Lifecycle state: Awake has run; OnEnable has run without a matching OnDisable; Start has run.
		[NoCopy] internal bool awoken, live, started;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return (object)go == null ? null : go.m_Transform; } }

		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return go.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }

		public void SendMessage(string methodName) { go.SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		internal bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set { if (m_Enabled == value) return; m_Enabled = value; EngineHost.Refresh(this); }
		}

		public bool isActiveAndEnabled { get { return m_Enabled && (object)go != null && go.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine); }

		public Coroutine StartCoroutine(string methodName)
		{
			// Only a parameterless method is found here; Unity's StartCoroutine(string) also
			// accepts a method taking one argument, passed as an optional value.
			MethodInfo m = EngineHost.FindMethod(GetType(), methodName, 0);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return StartCoroutine((IEnumerator)m.Invoke(this, new object[0]));
		}

		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }

		public void Invoke(string methodName, float time) { EngineHost.AddInvoke(this, methodName, time); }
		public void CancelInvoke(string methodName) { EngineHost.CancelInvoke(this, methodName); }
		public void CancelInvoke() { EngineHost.CancelInvoke(this, null); }
	}
}
