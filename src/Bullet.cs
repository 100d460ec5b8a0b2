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
	
	public void Explode() {
		Destroy(gameObject);
	}
}
