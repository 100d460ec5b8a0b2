using UnityEngine;

/// <summary>
/// A bullet of the player or of an enemy.
/// </summary>
public class Bullet : MonoBehaviour {
	
	public void Explode() {
	}
}
