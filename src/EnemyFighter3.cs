using UnityEngine;

/// <summary>
/// EnemyPlane3: rotating fire, the line of fire sweeps from side to side.
/// </summary>
public class EnemyFighter3 : RegularEnemy {
	
	public float sweep = 30;
	
	protected override void Shoot() {
		Bullet.Shoot(bullet, transform.position, Quaternion.Euler(0, 180 + sweep * Mathf.Sin(Time.time * 3), 0), damage);
	}
}
