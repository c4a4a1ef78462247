/*
 * Marks the child object that a GameUI toggles, and can show or hide itself by activating its own
 * game object.
 */
using UnityEngine;

public class GameUIBase : MonoBehaviour
	{
		public void ShowUI()
			{
				gameObject.SetActive(true);
			}

		public void HideUI()
			{
				gameObject.SetActive(false);
			}
	}
