/*
 * Limits UI raycast hits to the screen area of a RectTransform. IsRaycastLocationValid tests each
 * point against that area with the serialized camera, not with the event camera.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

// UIを表示しない場合、不要当たり判定を切る.
public class CutHitRange : MonoBehaviour, ICanvasRaycastFilter {

	[SerializeField]
	Canvas canvas;

	[SerializeField]
	RectTransform rectTransform;

	[SerializeField]
	Camera camera;

	void Reset () {
		rectTransform = GetComponent<RectTransform>();
		canvas = GetComponentInParent<Canvas>();
		camera = canvas.worldCamera;
	}

    public bool IsRaycastLocationValid (Vector2 sp, Camera eventCamera) {
        // When no rect is assigned, every point passes.
        if (rectTransform == null) {
            return true;
		}
		
        return RectTransformUtility.RectangleContainsScreenPoint(rectTransform, sp, camera);
    }
}
