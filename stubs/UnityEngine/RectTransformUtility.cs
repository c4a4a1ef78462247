// Stand-in for Unity's UnityEngine.RectTransformUtility and ICanvasRaycastFilter (headless). A rect's screen area is
// taken plainly: its anchoredPosition is its centre, offset from the middle of the 720x1280 screen, and sizeDelta is
// its size (parents, anchors and the camera are not applied).
namespace UnityEngine
{
	public sealed class RectTransformUtility
	{
		public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
		{
			if (rect == null) return false;
			Vector2 size = rect.sizeDelta;
			Vector2 centre = new Vector2(Camera.ScreenWidth / 2f, Camera.ScreenHeight / 2f) + rect.anchoredPosition;
			return new Rect(centre.x - size.x / 2f, centre.y - size.y / 2f, size.x, size.y).Contains(screenPoint);
		}
	}

	public interface ICanvasRaycastFilter
	{
		bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
	}
}
