using UnityEngine;
using System.Collections;

/// <summary>
/// An enemy plane of the waves. It flies through the play area on its way and fires volleys of
/// shotsPerAttack bullets, shootCooldown apart, every attackInterval. The zeppelin aims at the
/// player; the fighters fire their own ways.
/// </summary>
public class RegularEnemy : MonoBehaviour {
	
	public float health;
	public float damage;
	public float shootCooldown;
	public float attackInterval;
	public int shotsPerAttack;
	public float speed = 10;
	public Vector3 way = Vector3.forward;		// Local direction of flight
	public GameObject bullet;
	public RewardSpawn rewards;
	
	protected LevelInfo levelData;
	private bool gone;
	
	void Awake() {
		levelData = GameObject.FindGameObjectWithTag("GameController").GetComponent<LevelInfo>();
	}
	
	IEnumerator Start() {
		while(true) {
			yield return new WaitForSeconds(attackInterval);
			for(int i=0; i<shotsPerAttack; i++) {
				Shoot();
				yield return new WaitForSeconds(shootCooldown);
			}
		}
	}
	
	protected virtual void Shoot() {
		Bullet.Shoot(bullet, transform.position, Bullet.AimAtPlayer(transform.position), damage);
	}
	
	void Update() {
		transform.position = transform.position + transform.rotation * way.normalized * speed * Time.deltaTime;
		
		Player player = levelData.playerData;
		Vector3 offset = transform.position - player.originPos;
		if(!gone && (Mathf.Abs(offset.x) > player.movementLimit + 30 || Mathf.Abs(offset.y) > player.heightLimit + 10 || offset.z < -15 || offset.z > 90)) {
			gone = true;
			Messenger.Broadcast<GameObject>("EnemyExit", gameObject);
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
			levelData.scoreData.kills++;
			Messenger.Broadcast<GameObject>("EnemyDie", gameObject);
			rewards.SpawnReward(gameObject, levelData);
			Destroy(gameObject);
		}
	}
}
