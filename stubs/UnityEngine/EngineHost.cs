// Host-only API, not Unity's: what the Unity player does around the scripts, for the headless host program.
// Scene builders, the frame loop (Start, FixedUpdate, Update, Invoke, coroutines, animations, async loads,
// end of frame: WaitForEndOfFrame, screenshots, Destroy), pause, quit, and finding objects by name or path.
// Lifecycle messages are found by reflection by name on any access level, the most derived declaration first.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static partial class EngineHost
	{
		static string dataPath;
		// Application.persistentDataPath; setting it creates the folder.
		public static string DataPath
		{
			get { if (dataPath == null) DataPath = Path.Combine(Directory.GetCurrentDirectory(), "persistent"); return dataPath; }
			set { dataPath = Path.GetFullPath(value); Directory.CreateDirectory(dataPath); PlayerPrefs.prefs = null; }
		}

		// The fixed frame step, Time.deltaTime.
		public static float FrameTime = 1f / 30f;

		internal static int frameCount;
		internal static double time, levelTime;
		static bool inFrame, inEnd;
		static int assetDepth;
		static SceneData building;

		static readonly List<SceneEntry> registered = new List<SceneEntry>();
		internal static readonly List<SceneData> loaded = new List<SceneData>();
		static readonly SceneData dontDestroy = new SceneData { entry = new SceneEntry { name = "DontDestroyOnLoad", buildIndex = -1 }, woken = true };
		internal static readonly List<AsyncOperation> pendingLoads = new List<AsyncOperation>();
		internal static readonly List<AsyncOperation> asyncLoads = new List<AsyncOperation>();
		static readonly List<Component> pendingStart = new List<Component>();
		static readonly List<Object> pendingDestroy = new List<Object>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<InvokeCall> invokes = new List<InvokeCall>();
		internal static readonly List<Animation> animations = new List<Animation>();
		internal static readonly List<KeyValuePair<string, int>> screenshots = new List<KeyValuePair<string, int>>();

		sealed class InvokeCall { internal MonoBehaviour owner; internal string name; internal double at; internal int frame; }

		// ---- host API ----

		// Loading the scene calls build(); root objects created meanwhile join it, silently (no lifecycle message);
		// then the scene wakes: Awake and OnEnable for each active object, parents before children.
		public static void RegisterScene(string name, int buildIndex, Action build)
		{
			registered.Add(new SceneEntry { name = name, buildIndex = buildIndex, build = build });
		}

		// Objects created inside `using (EngineHost.AssetScope())` are assets (prefabs): in no scene, never woken.
		public static IDisposable AssetScope() { assetDepth++; return new Scope(); }
		sealed class Scope : IDisposable
		{
			bool done;
			public void Dispose() { if (!done) { done = true; assetDepth--; } }
		}

		public static void Frame()
		{
			inFrame = true;
			frameCount++;
			// Game time is simulated: each frame adds FrameTime whatever wall-clock time has
			// passed, unlike Unity, which measures the real frame time.
			time += FrameTime;
			levelTime += FrameTime;
			foreach (AsyncOperation op in pendingLoads.ToArray()) { pendingLoads.Remove(op); Load(op.entry, op.mode); }
			RunStarts();
			// FixedUpdate runs exactly once per frame, just before Update; in Unity it runs as
			// many times as fixed steps fit into the elapsed time, possibly not at all.
			Broadcast("FixedUpdate");
			Broadcast("Update");
			RunInvokes();
			RunCoroutines(false);
			foreach (Animation a in animations.ToArray()) a.Tick(FrameTime);
			foreach (AsyncOperation op in asyncLoads.ToArray())
			{
				// A fixed pace stands in for real loading: progress goes 0, 0.3, 0.6, then 0.9
				// (clamped by Math.Min) over three passes, so the scene activates on the fourth
				// pass at the earliest, and only once allowSceneActivation is true.
				if (op.m_Progress < 0.9f) op.m_Progress = Math.Min(0.9f, op.m_Progress + 0.3f);
				else if (op.allowSceneActivation) { asyncLoads.Remove(op); Load(op.entry, op.mode); op.m_Progress = 1f; op.m_Done = true; }
			}
			inEnd = true;
			foreach (KeyValuePair<string, int> shot in screenshots.ToArray())
				if (shot.Value < frameCount) { screenshots.Remove(shot); Application.WriteBlankPng(shot.Key); }
			RunCoroutines(true);
			while (pendingDestroy.Count > 0)
			{
				Object[] list = pendingDestroy.ToArray();
				pendingDestroy.Clear();
				foreach (Object o in list) DestroyNow(o);
			}
			inEnd = inFrame = false;
		}

		// Frames until that much game time has passed.
		public static void Run(float seconds)
		{
			// The 1e-6 tolerance keeps a sum of float steps that falls a hair short of the target
			// from costing one extra frame.
			double end = time + seconds;
			while (time < end - 1e-6) Frame();
		}

		public static void Pause(bool paused)
		{
			foreach (Component c in LiveComponents(null))
				if (c is MonoBehaviour && c.live) Send(c, "OnApplicationPause", paused);
		}

		/// <summary>
		/// Only saves PlayerPrefs; unlike Unity, no OnApplicationQuit message is sent and the frame
		/// loop is not stopped.
		/// </summary>
		public static void Quit() { PlayerPrefs.Save(); }

		// The first active object, in hierarchy order, whose path "A/B/C" is the argument or ends with "/" + it.
		public static GameObject Find(string nameOrPathSuffix)
		{
			foreach (GameObject go in AllObjects())
			{
				if (!go.activeInHierarchy) continue;
				string path = PathOf(go);
				if (path == nameOrPathSuffix || path.EndsWith("/" + nameOrPathSuffix, StringComparison.Ordinal)) return go;
			}
			return null;
		}

		public static string PathOf(GameObject go)
		{
			string path = go.name;
			for (Transform t = go.transform.m_Parent; (object)t != null; t = t.m_Parent) path = t.go.name + "/" + path;
			return path;
		}

		// Scene objects (not assets), loaded scenes in load order, then the DontDestroyOnLoad ones; depth first.
		public static IEnumerable<GameObject> AllObjects()
		{
			List<GameObject> all = new List<GameObject>();
			List<SceneData> scenes = new List<SceneData>(loaded) { dontDestroy };
			foreach (SceneData s in scenes)
				foreach (GameObject root in s.roots) AddTree(root.m_Transform, all);
			return all;
		}

		static void AddTree(Transform t, List<GameObject> all)
		{
			all.Add(t.go);
			foreach (Transform c in t.children) AddTree(c, all);
		}

		// ---- scenes ----

		internal static SceneEntry Entry(string name, int index)
		{
			foreach (SceneEntry e in registered)
				if (name != null ? e.name == name : e.buildIndex == index) return e;
			Debug.LogError("Scene '" + (name ?? index.ToString()) + "' couldn't be loaded because it has not been added to the build settings");
			return null;
		}

		internal static SceneData ActiveScene()
		{
			// Unity always has a scene loaded; here, objects created before any load join this
			// unnamed placeholder, which the next Single load unloads along with them.
			if (loaded.Count == 0) loaded.Add(new SceneData { entry = new SceneEntry { name = "", buildIndex = -1 }, woken = true });
			return loaded[0];
		}

		internal static void Load(SceneEntry e, LoadSceneMode mode)
		{
			if (mode == LoadSceneMode.Single)
			{
				foreach (SceneData s in loaded.ToArray()) Unload(s);
				levelTime = 0;
			}
			SceneData scene = new SceneData { entry = e };
			loaded.Add(scene);
			SceneData outer = building;
			building = scene;
			try { e.build(); }
			finally { building = outer; }
			scene.woken = true;
			foreach (GameObject root in scene.roots.ToArray()) HierarchyChanged(root);
		}

		internal static void Unload(SceneData s)
		{
			foreach (GameObject root in s.roots.ToArray()) DestroyNow(root);
			loaded.Remove(s);
		}

		internal static void AddRoot(GameObject go)
		{
			go.scene = assetDepth > 0 ? null : building ?? ActiveScene();
			if (go.scene != null) go.scene.roots.Add(go);
		}

		internal static SceneData SceneOf(GameObject go) { return go.transform.root.go.scene; }

		// Assets and scenes still being built get no lifecycle messages.
		static bool Silent(GameObject go) { SceneData s = SceneOf(go); return s == null || !s.woken; }

		internal static void KeepOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target is Component ? ((Component)target).go : null);
			if (go == null || go.destroyed || go.scene == null || go.scene == dontDestroy) return;
			if (go.transform.m_Parent != null)
			{
				Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
				return;
			}
			RemoveRef(go.scene.roots, go);
			go.scene = dontDestroy;
			dontDestroy.roots.Add(go);
		}

		// ---- lifecycle ----

		// Brings one component's state in line with its object: Awake once when first active in the hierarchy, then
		// OnEnable / OnDisable as it becomes active-and-enabled or stops being so.
		internal static void Refresh(Component c)
		{
			if (c.destroyed || c.go == null || Silent(c.go)) return;
			if (!c.awoken && c.go.activeInHierarchy)
			{
				c.awoken = true;
				Send(c, "Awake");
				if (c.destroyed) return;
			}
			bool want = c.go.activeInHierarchy && (!(c is Behaviour) || ((Behaviour)c).m_Enabled);
			if (want && !c.live)
			{
				c.live = true;
				if (!c.started) pendingStart.Add(c);
				Send(c, "OnEnable");
			}
			else if (!want && c.live)
			{
				c.live = false;
				Send(c, "OnDisable");
			}
		}

		// After an object's active state (or place) changed: refresh it and everything under it, parents first.
		internal static void HierarchyChanged(GameObject go)
		{
			if (go.destroyed || Silent(go)) return;
			List<GameObject> tree = new List<GameObject>();
			AddTree(go.m_Transform, tree);
			foreach (GameObject g in tree)
			{
				foreach (Component c in g.components.ToArray()) Refresh(c);
				if (!g.activeInHierarchy)
					foreach (Coroutine co in coroutines) if (co.owner.go == g) co.done = true;
			}
		}

		static void RunStarts()
		{
			for (int round = 0; pendingStart.Count > 0 && round < 100; round++)
			{
				Component[] list = pendingStart.ToArray();
				pendingStart.Clear();
				foreach (Component c in list)
					if (c.live && !c.started && !c.destroyed) { c.started = true; Send(c, "Start"); }
			}
		}

		static List<Component> LiveComponents(string message)
		{
			List<Component> list = new List<Component>();
			foreach (GameObject go in AllObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c.live && (message == null || c.started && FindMethod(c.GetType(), message, 0) != null)) list.Add(c);
			return list;
		}

		static void Broadcast(string message)
		{
			// Scripts run in hierarchy order as listed by AllObjects, scene by scene in load
			// order; Unity's script execution order settings have no counterpart here.
			foreach (Component c in LiveComponents(message)) if (c.live && !c.destroyed) Send(c, message);
		}

		internal static void QueueDestroy(Object o) { if (IndexOfRef(pendingDestroy, o) < 0) pendingDestroy.Add(o); }

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			Component comp = o as Component;
			bool isGo = !ReferenceEquals(go, null);
			// Objects that are neither GameObject nor Component, ScriptableObjects among them, are
			// only marked destroyed; unlike in Unity, they get no OnDisable or OnDestroy.
			if (!isGo && ReferenceEquals(comp, null)) { o.destroyed = true; return; }
			if (comp is Transform)
			{
				Debug.LogError("Destroying the transform component is not allowed.");
				return;
			}
			List<GameObject> tree = new List<GameObject>();
			if (isGo) AddTree(go.m_Transform, tree);
			List<Component> comps = new List<Component>();
			if (isGo) foreach (GameObject g in tree) comps.AddRange(g.components);
			else comps.Add(comp);
			foreach (Component c in comps) if (c.live) { c.live = false; Send(c, "OnDisable"); }
			foreach (Component c in comps) if (c.awoken) Send(c, "OnDestroy");
			foreach (Component c in comps) c.destroyed = true;
			if (!isGo) { RemoveRef(comp.go.components, comp); return; }
			foreach (GameObject g in tree) g.destroyed = true;
			Transform p = go.m_Transform.m_Parent;
			if ((object)p != null) RemoveRef(p.children, go.m_Transform);
			else if (go.scene != null) RemoveRef(go.scene.roots, go);
		}

		// Lists of Objects are searched by reference: Equals treats every destroyed object as null.
		internal static int IndexOfRef<T>(List<T> list, T item) where T : class { return list.FindIndex(x => ReferenceEquals(x, item)); }
		internal static void RemoveRef<T>(List<T> list, T item) where T : class { int i = IndexOfRef(list, item); if (i >= 0) list.RemoveAt(i); }

		// ---- messages ----

		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		// The most derived method of that name and parameter count, on any access level.
		internal static MethodInfo FindMethod(Type type, string name, int parameters)
		{
			MethodInfo found;
			if (methods.TryGetValue((type, name, parameters), out found)) return found;
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(flags))
					if (m.Name == name && m.GetParameters().Length == parameters && !m.IsGenericMethodDefinition) { found = m; break; }
			methods[(type, name, parameters)] = found;
			return found;
		}

		internal static bool Send(Component c, string name, params object[] args)
		{
			MethodInfo m = FindMethod(c.GetType(), name, args.Length);
			if (m == null) return false;
			object r = Call(c, m, args);
			if (name == "Start" && r is IEnumerator) StartCoroutine((MonoBehaviour)c, (IEnumerator)r);
			return true;
		}

		// SendMessage: every MonoBehaviour on the object with such a method (one taking the value, or none).
		internal static bool SendToAll(GameObject go, string name, object[] args)
		{
			bool any = false;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.destroyed) continue;
				MethodInfo m = FindMethod(c.GetType(), name, args.Length);
				if (m == null && args.Length == 1) m = FindMethod(c.GetType(), name, 0);
				if (m == null) continue;
				any = true;
				Call(c, m, m.GetParameters().Length == 0 ? new object[0] : args);
			}
			return any;
		}

		// As in Unity, an exception in a script is logged and the engine carries on.
		internal static object Call(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}

		// ---- coroutines and Invoke ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (!owner.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine(owner, routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			if (co.done) return;
			if (co.owner.destroyed || !co.owner.go.activeInHierarchy) { co.done = true; return; }
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (co.done) return;
			if (!more)
			{
				co.done = true;
				foreach (Coroutine w in coroutines.ToArray()) if (w.waitFor == co && !w.done) Step(w);
				return;
			}
			object y = co.routine.Current;
			co.waitFor = y;
			co.readyFrame = y is WaitForEndOfFrame && inFrame && !inEnd ? frameCount : frameCount + 1;
			if (y is WaitForSeconds) co.resumeAt = time + ((WaitForSeconds)y).seconds;
			else if (y is IEnumerator) co.waitFor = StartCoroutine(co.owner, (IEnumerator)y);
			if (co.waitFor is Coroutine && ((Coroutine)co.waitFor).done) co.waitFor = null;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done || (co.waitFor is WaitForEndOfFrame) != endOfFrame || frameCount < co.readyFrame) continue;
				if (co.waitFor is Coroutine) continue;
				if (co.waitFor is WaitForSeconds && time < co.resumeAt - 1e-6) continue;
				if (co.waitFor is AsyncOperation && !((AsyncOperation)co.waitFor).isDone) continue;
				Step(co);
			}
			coroutines.RemoveAll(c => c.done || c.owner.destroyed);
		}

		internal static void AddInvoke(MonoBehaviour owner, string name, float delay)
		{
			invokes.Add(new InvokeCall { owner = owner, name = name, at = time + delay, frame = frameCount + 1 });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string name)
		{
			invokes.RemoveAll(i => ReferenceEquals(i.owner, owner) && (name == null || i.name == name));
		}

		static void RunInvokes()
		{
			foreach (InvokeCall i in invokes.ToArray())
			{
				if (!invokes.Contains(i) || frameCount < i.frame || time < i.at - 1e-6) continue;
				invokes.Remove(i);
				if (i.owner.destroyed) continue;
				MethodInfo m = FindMethod(i.owner.GetType(), i.name, 0);
				if (m == null) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.name + " couldn't be called.");
				else Call(i.owner, m, new object[0]);
			}
		}
	}
}
