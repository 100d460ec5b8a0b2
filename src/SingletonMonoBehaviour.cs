using UnityEngine;

/// <summary>
/// Gives the scene's T, or a T on a new object of its own when the scene has none.
/// </summary>
public abstract class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour, new() {
	
	private static T instance;
	
	public static T Instance {
		get {
			if(!instance) {
				instance = FindObjectOfType<T>();
				
				if(!instance) {
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			
			return instance;
		}
	}
}
