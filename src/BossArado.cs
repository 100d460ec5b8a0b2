using UnityEngine;

/// <summary>
/// Boss with guns and rockets.
/// </summary>
public class BossArado : MonoBehaviour {
	
	public float health;
	public float damage;
	public float gunCooldown;
	public int gunType;
	
	public float rocketDamage;
	public float rocketCooldown;
	public int rocketAmmo;
}
