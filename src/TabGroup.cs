/*
 * An empty MonoBehaviour with no fields or behaviour of its own.
 */
using UnityEngine;

// タブを管理する.
public class TabGroup : MonoBehaviour {
	public TabGroup () {
	}
}
