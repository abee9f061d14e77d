/*
 * A generic lazy singleton for MonoBehaviours. Instance finds and caches the first scene object of
 * type T, or logs an error and returns null when there is none.
 */
using UnityEngine;

/* Generic Singleton Mono Behaviour */
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {
    protected static T instance;

	public static T Instance {
		get {
			// Unity's null check also treats a destroyed cached object as null, so it is looked up
			// again.
			if (instance == null) {
				instance = (T)FindObjectOfType(typeof(T));

				if (instance == null) {
					Debug.LogError("An instance of " + typeof(T) + " is needed in the scene, but there is none.");
				}
			}
			
			return instance;
		}
	}
}
