// Stand-in for Unity's UnityEngine.Camera, Canvas and RenderMode (headless): a camera keeps its culling mask and
// orthographic size and maps world points onto a 720x1280 portrait screen; a canvas keeps its camera and sort order.
namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		internal const int ScreenWidth = 720, ScreenHeight = 1280;

		[SerializeField] int m_CullingMask = -1;
		[SerializeField] bool m_Orthographic = true;
		[SerializeField] float m_OrthographicSize = 5f;

		public int cullingMask { get { return m_CullingMask; } set { m_CullingMask = value; } }
		public bool orthographic { get { return m_Orthographic; } set { m_Orthographic = value; } }
		public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }
		public int pixelWidth { get { return ScreenWidth; } }
		public int pixelHeight { get { return ScreenHeight; } }

		// Orthographic projection: the camera's view (2*orthographicSize high, screen-aspect wide) centred on its
		// position fills the screen; z is the distance in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			float halfH = orthographicSize, halfW = orthographicSize * ScreenWidth / ScreenHeight;
			return new Vector3(
				ScreenWidth * (0.5f + (position.x - c.x) / (2f * halfW)),
				ScreenHeight * (0.5f + (position.y - c.y) / (2f * halfH)),
				position.z - c.z);
		}
	}

	public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

	[RequireComponent(typeof(RectTransform))]
	public sealed class Canvas : Behaviour
	{
		[SerializeField] Camera m_Camera;
		[SerializeField] int m_SortingOrder;
		[SerializeField] RenderMode m_RenderMode;

		public Camera worldCamera { get { return m_Camera; } set { m_Camera = value; } }
		public int sortingOrder { get { return m_SortingOrder; } set { m_SortingOrder = value; } }
		public RenderMode renderMode { get { return m_RenderMode; } set { m_RenderMode = value; } }
	}
}
