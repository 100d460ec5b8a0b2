using UnityEngine;

/// <summary>
/// A plane of the kamikaze attack.
/// </summary>
public class BossKamikaze : MonoBehaviour {
	
	public float health;
	public float damage;
	public float speed;
}
