using UnityEngine;
using System.Collections;

/// <summary>
/// A turret of BossHorton. It fires straight, spread or both, as its boss's attackType says.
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
	
	public GameObject bullet;
	public float spreadAngle = 15;
	
	private bool dead;
	
	void Start() {
		int attackType = transform.parent.GetComponent<BossHorton>().attackType;
		
		if(attackType != 1) {
			StartCoroutine(Attack(straightAttackInterval, straightShotsPerAttack, straightShootCooldown, 0));
		}
		if(attackType != 0) {
			StartCoroutine(Attack(spreadAttackInterval, spreadShotsPerAttack, spreadShootCooldown, 1));
		}
	}
	
	// Volleys of shots at the player, each shot with spread ways to either side.
	IEnumerator Attack(float interval, int shots, float cooldown, int spread) {
		while(true) {
			yield return new WaitForSeconds(interval);
			for(int i=0; i<shots; i++) {
				Quaternion aim = Bullet.AimAtPlayer(transform.position);
				for(int way=-spread; way<=spread; way++) {
					Bullet.Shoot(bullet, transform.position, aim * Quaternion.Euler(0, way * spreadAngle, 0), damage);
				}
				yield return new WaitForSeconds(cooldown);
			}
		}
	}
	
	public void ApplyDamage(float amount) {
		if(dead) {
			return;
		}
		health -= amount;
		if(health <= 0) {
			dead = true;
			Messenger.Broadcast<GameObject>("BossPartDie", gameObject);
			Destroy(gameObject);
		}
	}
}
