using UnityEngine;

/// <summary>
/// A turret of BossHorton.
/// </summary>
public class BossTurret : MonoBehaviour {
	
	public float health;
	public float damage;
	
	public float spreadShootCooldown;
	public float spreadAttackInterval;
	public int spreadShotsPerAttack;
	
	public float straightShootCooldown;
	public float straightAttackInterval;
	public int straightShotsPerAttack;
}
