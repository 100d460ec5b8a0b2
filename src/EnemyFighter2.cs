using UnityEngine;

/// <summary>
/// EnemyPlane2: angled fire, one shot to either side of the straight line.
/// </summary>
public class EnemyFighter2 : RegularEnemy {
	
	public float angle = 10;
	
	protected override void Shoot() {
		Bullet.Shoot(bullet, transform.position, Quaternion.Euler(0, 180 - angle, 0), damage);
		Bullet.Shoot(bullet, transform.position, Quaternion.Euler(0, 180 + angle, 0), damage);
	}
}
