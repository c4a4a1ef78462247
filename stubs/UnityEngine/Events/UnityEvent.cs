// Stand-in for Unity's UnityEngine.Events: UnityAction delegates, UnityEventBase, UnityEvent and UnityEvent<T0> (headless).
// Runtime listeners come from AddListener; "persistent" listeners are what Unity's inspector wires in, here added
// by the host with the host-only AddPersistentListener. As in Unity, RemoveListener/RemoveAllListeners leave
// persistent listeners alone, and Invoke calls the persistent ones first, then the runtime ones.
//
// For Object.Instantiate's copy (Clone.cs: copy and retarget): UnityEventBase keeps
//   internal List<PersistentCall> persistentCalls;   each PersistentCall has
//   internal Object target;  internal MethodInfo method;  internal object arg;  internal Delegate call (see below)
// A call is invoked as method.Invoke(target, method has a parameter ? [arg] : []). When built from a delegate,
// target is the delegate's Target if that is a UnityEngine.Object (else null, and the delegate itself is kept in
// `call` and invoked as is). To retarget a clone: new PersistentCall(newTarget, method, arg) or CloneFor(newTarget).
// Runtime listeners (AddListener) are not serialized in Unity, so a clone's event starts without them:
// internal UnityEventBase.CopyPersistentFrom(UnityEventBase source, Func<Object, Object> map) does that copy.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	internal sealed class PersistentCall
	{
		internal Object target;
		internal MethodInfo method;
		internal object arg;
		internal Delegate call;

		internal PersistentCall(Object target, MethodInfo method, object arg) { this.target = target; this.method = method; this.arg = arg; }

		internal PersistentCall CloneFor(Object newTarget)
		{
			return new PersistentCall(newTarget, method, arg) { call = newTarget == null ? call : null };
		}

		internal void Invoke(object[] eventArgs)
		{
			try
			{
				if (call != null) { call.DynamicInvoke(eventArgs); return; }
				// A destroyed or missing target is skipped, as Unity skips a missing listener.
				if (!method.IsStatic && target == null) return;
				ParameterInfo[] ps = method.GetParameters();
				object[] args = ps.Length == 0 ? new object[0] : arg != null ? new[] { arg } : eventArgs;
				method.Invoke(method.IsStatic ? null : target, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}

	[Serializable]
	public abstract class UnityEventBase
	{
		internal List<PersistentCall> persistentCalls = new List<PersistentCall>();
		internal readonly List<Delegate> runtimeCalls = new List<Delegate>();

		public void RemoveAllListeners() { runtimeCalls.Clear(); }

		public int GetPersistentEventCount() { return persistentCalls.Count; }

		// Host-only (not Unity's): a persistent call to target.method (any access level) with an optional argument.
		public void AddPersistentListener(Object target, string methodName, object arg = null)
		{
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
			MethodInfo found = null;
			for (Type t = target.GetType(); t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(all | BindingFlags.DeclaredOnly))
					if (m.Name == methodName && m.GetParameters().Length == (arg == null ? 0 : 1)) { found = m; break; }
			if (found == null) throw new MissingMethodException(target.GetType().Name, methodName);
			persistentCalls.Add(new PersistentCall(target, found, arg));
		}

		internal void AddPersistentDelegate(Delegate d)
		{
			Object owner = d.Target as Object;
			persistentCalls.Add(new PersistentCall(owner, d.Method, null) { call = owner == null ? d : null });
		}

		internal void CopyPersistentFrom(UnityEventBase source, Func<Object, Object> map)
		{
			persistentCalls = new List<PersistentCall>();
			foreach (PersistentCall c in source.persistentCalls)
				persistentCalls.Add(c.target == null ? c : c.CloneFor(map(c.target)));
		}

		// Persistent calls first; the runtime ones are called by the subclass with their own type.
		internal Delegate[] InvokePersistent(object[] args)
		{
			foreach (PersistentCall c in persistentCalls.ToArray()) c.Invoke(args);
			return runtimeCalls.ToArray();
		}
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public UnityEvent() { }

		public void AddListener(UnityAction call) { runtimeCalls.Add(call); }
		public void RemoveListener(UnityAction call) { runtimeCalls.Remove(call); }
		// Host-only (not Unity's): like a listener wired in the inspector.
		public void AddPersistentListener(UnityAction call) { AddPersistentDelegate(call); }

		public void Invoke()
		{
			foreach (Delegate d in InvokePersistent(new object[0])) ((UnityAction)d)();
		}
	}

	[Serializable]
	public abstract class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { runtimeCalls.Add(call); }
		public void RemoveListener(UnityAction<T0> call) { runtimeCalls.Remove(call); }
		public void AddPersistentListener(UnityAction<T0> call) { AddPersistentDelegate(call); }

		public void Invoke(T0 arg0)
		{
			foreach (Delegate d in InvokePersistent(new object[] { arg0 })) ((UnityAction<T0>)d)(arg0);
		}
	}
}
