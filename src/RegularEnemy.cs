using UnityEngine;

/// <summary>
/// An enemy plane of the waves.
/// </summary>
public class RegularEnemy : MonoBehaviour {
	
	public float health;
	public float damage;
	public float shootCooldown;
	public float attackInterval;
	public int shotsPerAttack;
}
