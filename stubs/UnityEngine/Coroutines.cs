// Stand-in for Unity's UnityEngine.YieldInstruction, Coroutine, WaitForSeconds, WaitForEndOfFrame and AsyncOperation
// (headless). The engine (EngineHost.cs) steps coroutines: null waits one frame, WaitForSeconds game time,
// WaitForEndOfFrame the end of the frame, a Coroutine or nested IEnumerator its end, an AsyncOperation isDone.
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal bool done;
		internal object waitFor;
		internal int readyFrame;
		internal double resumeAt;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	// A scene load: progress rises to 0.9 over a few frames, then the scene activates once allowSceneActivation is true.
	public class AsyncOperation : YieldInstruction
	{
		internal SceneEntry entry;
		internal SceneManagement.LoadSceneMode mode;
		internal float m_Progress;
		internal bool m_Done;

		public bool isDone { get { return m_Done; } }
		public float progress { get { return m_Progress; } }
		public bool allowSceneActivation { get; set; }

		internal AsyncOperation() { allowSceneActivation = true; }
	}
}
