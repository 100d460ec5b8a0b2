using UnityEngine;

/// <summary>
/// A plane of the kamikaze attack: it dives at where the player is and explodes on contact.
/// </summary>
public class BossKamikaze : MonoBehaviour {
	
	public float health;
	public float damage;
	public float speed;
	
	private bool gone;
	
	void Start() {
		transform.rotation = Bullet.AimAtPlayer(transform.position);
	}
	
	void Update() {
		transform.position = transform.position + transform.forward * speed * Time.deltaTime;
		// Past the player it flies out of sight.
		if(transform.position.z < -15) {
			Destroy(gameObject);
		}
	}
	
	void OnTriggerEnter(Collider other) {
		if(!gone && other.tag == "Player") {
			gone = true;
			other.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
		}
	}
	
	public void ApplyDamage(float amount) {
		if(gone) {
			return;
		}
		health -= amount;
		if(health <= 0) {
			gone = true;
			Messenger.Broadcast<GameObject>("BossPartDie", gameObject);
			Destroy(gameObject);
		}
	}
}
