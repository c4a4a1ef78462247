/*
 * Lazily finds and caches the scene's T, logging a warning and returning null if none exists.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

public static T Instance {
		get {
			if (instance == null) {
				instance = (T)FindObjectOfType (typeof(T));

				if (instance == null) {
					Debug.LogWarning (typeof(T) + " is nothing");
					return null;
				}
			}
			return instance;
		}
	}

	static T instance;
}
