/*
 * When the component is added or reset in the editor, it finds the nearest parent GraphicRaycaster
 * and logs that raycaster's sortOrderPriority along with the object's name.
 */
using UnityEngine;
using UnityEngine.UI;

// 優先順位が高くなっているかチェックする.
public class SortOrderPriorityChecker : MonoBehaviour {

	[SerializeField]
	[HideInInspector]
	GraphicRaycaster raycaster;

	void Reset () {
		if ( raycaster == null ) {
			raycaster = GetComponentInParent<GraphicRaycaster>();
		}
		Debug.Log( name + " ==================== " + raycaster.sortOrderPriority );
	}
}
