// Stand-in for Unity's UnityEngine.EventSystems.UIBehaviour and BaseRaycaster (headless), and a placeholder that
// makes the namespace UnityEngine.SocialPlatforms exist (the game imports it but uses nothing from it).
namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour
	{
		protected virtual void Awake() { }
		protected virtual void OnEnable() { }
		protected virtual void Start() { }
		protected virtual void OnDisable() { }
		protected virtual void OnDestroy() { }

		public virtual bool IsActive() { return isActiveAndEnabled; }
	}

	public abstract class BaseRaycaster : UIBehaviour
	{
		public abstract Camera eventCamera { get; }
		public virtual int sortOrderPriority { get { return int.MinValue; } }
		public virtual int renderOrderPriority { get { return int.MinValue; } }
	}
}

namespace UnityEngine.SocialPlatforms
{
	internal static class NamespacePlaceholder { }
}
