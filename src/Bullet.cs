using UnityEngine;

/// <summary>
/// A bullet of the player (tag PlayerBullet) or of an enemy (tag EnemyBullet). It flies along its
/// forward and damages the first target of the other side it meets.
/// </summary>
public class Bullet : MonoBehaviour {
	
	public float speed = 40;
	public float damage = 10;
	public float lifeTime = 3;
	public bool homing;				// Turns toward the nearest enemy
	
	void Start() {
		Destroy(gameObject, lifeTime);
	}
	
	void Update() {
		if(homing) {
			GameObject target = NearestEnemy();
			if(target) {
				transform.rotation = Quaternion.LookRotation(target.transform.position - transform.position);
			}
		}
		transform.position = transform.position + transform.forward * speed * Time.deltaTime;
	}
	
	private GameObject NearestEnemy() {
		GameObject nearest = null;
		foreach(GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy")) {
			if(nearest == null || Vector3.Distance(enemy.transform.position, transform.position) < Vector3.Distance(nearest.transform.position, transform.position)) {
				nearest = enemy;
			}
		}
		return nearest;
	}
	
	void OnTriggerEnter(Collider other) {
		if((tag == "PlayerBullet" && other.tag == "Enemy") || (tag == "EnemyBullet" && other.tag == "Player")) {
			other.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			Explode();
		}
	}
	
	/// <summary>
	/// An enemy's shot: a copy of the prefab from pos along rotation, with the shooter's damage.
	/// </summary>
	public static void Shoot(GameObject prefab, Vector3 pos, Quaternion rotation, float damage) {
		(Instantiate(prefab, pos, rotation) as GameObject).GetComponent<Bullet>().damage = damage;
	}
	
	/// <summary>
	/// The turn from pos toward the player, or straight back where there is none.
	/// </summary>
	public static Quaternion AimAtPlayer(Vector3 pos) {
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		return player ? Quaternion.LookRotation(player.transform.position - pos) : Quaternion.Euler(0, 180, 0);
	}
	
	public void Explode() {
		Destroy(gameObject);
	}
}
