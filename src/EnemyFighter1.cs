using UnityEngine;

/// <summary>
/// EnemyPlane1: frontal fire, straight back along the play area.
/// </summary>
public class EnemyFighter1 : RegularEnemy {
	
	protected override void Shoot() {
		Bullet.Shoot(bullet, transform.position, Quaternion.Euler(0, 180, 0), damage);
	}
}
