// Stand-in for Unity's UnityEngine.SceneManagement.SceneManager, Scene and LoadSceneMode (headless). Scenes are the
// host's registered builders (EngineHost.RegisterScene). LoadScene takes effect at the start of the next frame, as in
// Unity; LoadSceneAsync rises to 0.9 and waits for allowSceneActivation; UnloadScene destroys the scene's objects at
// once (DontDestroyOnLoad objects live in their own scene and stay). The active scene is the first loaded one.
using System.Collections.Generic;

namespace UnityEngine
{
	internal sealed class SceneEntry
	{
		internal string name;
		internal int buildIndex;
		internal System.Action build;
	}

	// One loaded scene: its root objects in hierarchy order; woken once its builder has returned.
	internal sealed class SceneData
	{
		internal SceneEntry entry;
		internal readonly List<GameObject> roots = new List<GameObject>();
		internal bool woken;
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single = 0, Additive = 1 }

	public struct Scene
	{
		internal SceneData data;

		public string name { get { return data == null ? null : data.entry.name; } }
		public int buildIndex { get { return data == null ? -1 : data.entry.buildIndex; } }
		public bool isLoaded { get { return data != null && data.woken && EngineHost.loaded.Contains(data); } }
		public bool IsValid() { return data != null; }
	}

	public class SceneManager
	{
		public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
		public static void LoadScene(int sceneBuildIndex) { LoadScene(sceneBuildIndex, LoadSceneMode.Single); }
		public static void LoadScene(string sceneName, LoadSceneMode mode) { Request(EngineHost.Entry(sceneName, -1), mode); }
		public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { Request(EngineHost.Entry(null, sceneBuildIndex), mode); }

		static void Request(SceneEntry e, LoadSceneMode mode)
		{
			if (e != null) EngineHost.pendingLoads.Add(new AsyncOperation { entry = e, mode = mode });
		}

		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			SceneEntry e = EngineHost.Entry(sceneName, -1);
			if (e == null) return null;
			AsyncOperation op = new AsyncOperation { entry = e, mode = mode };
			EngineHost.asyncLoads.Add(op);
			return op;
		}

		public static bool UnloadScene(int sceneBuildIndex)
		{
			foreach (SceneData s in EngineHost.loaded)
				if (s.entry.buildIndex == sceneBuildIndex) { EngineHost.Unload(s); return true; }
			return false;
		}

		public static Scene GetSceneByName(string name)
		{
			foreach (SceneData s in EngineHost.loaded) if (s.entry.name == name) return new Scene { data = s };
			return new Scene();
		}

		public static Scene GetActiveScene() { return new Scene { data = EngineHost.ActiveScene() }; }
	}
}
