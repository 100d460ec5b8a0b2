/*
 * Boss that broadcasts BossSpawn and glides over four seconds to 2 above and 30 along z from the
 * player's origin. It then fires its guns every gunCooldown seconds while a second coroutine fires
 * rockets until rocketAmmo runs out. ApplyDamage brings it down: at zero health it broadcasts
 * BossDie and BossRemove, spawns rewards and destroys itself.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Boss that fires its guns as gunType says, and rockets while its ammo lasts.
/// </summary>
public class BossArado : MonoBehaviour {
	
	public float health;
	public float damage;
	public float gunCooldown;
	public int gunType;					// 0 one gun, 1 two guns, 2 spread
	
	public float rocketDamage;
	public float rocketCooldown;
	public int rocketAmmo;
	
	public GameObject bullet;
	public GameObject rocket;
	public RewardSpawn rewards;
	
	private LevelInfo levelData;
	private bool dead;
	
	void Awake() {
		// Start reads levelData.playerData, so this lookup must come first.
		levelData = GameObject.FindGameObjectWithTag("GameController").GetComponent<LevelInfo>();
	}
	
	IEnumerator Start() {
		Messenger.Broadcast<GameObject>("BossSpawn", gameObject);
		
		Player player = levelData.playerData;
		iTween.MoveTo(gameObject, iTween.Hash("y", player.originPos.y + 2, "z", player.originPos.z + 30, "time", 4.0f));
		StartCoroutine(FireRockets());
		
		while(true) {
			// The wait comes before each volley, so the first shot follows gunCooldown after
			// spawn.
			yield return new WaitForSeconds(gunCooldown);
			FireGuns();
		}
	}
	
	private void FireGuns() {
		Vector3 pos = transform.position;
		Quaternion aim = Bullet.AimAtPlayer(pos);
		
		switch(gunType) {
			case 0:
				Bullet.Shoot(bullet, pos, aim, damage);
				break;
			case 1:
				Bullet.Shoot(bullet, pos + new Vector3(-1.5f, 0, 0), aim, damage);
				Bullet.Shoot(bullet, pos + new Vector3(1.5f, 0, 0), aim, damage);
				break;
			default:
				// Any gunType other than 0 or 1 fires three bullets, turned -15, 0 and 15 degrees
				// about y from the aim.
				for(int way=-1; way<=1; way++) {
					Bullet.Shoot(bullet, pos, aim * Quaternion.Euler(0, way * 15, 0), damage);
				}
				break;
		}
	}
	
	IEnumerator FireRockets() {
		while(rocketAmmo > 0) {
			yield return new WaitForSeconds(rocketCooldown);
			rocketAmmo--;
			Bullet.Shoot(rocket, transform.position, Bullet.AimAtPlayer(transform.position), rocketDamage);
		}
	}
	
	public void ApplyDamage(float amount) {
		// The flag keeps later hits from repeating the broadcasts and rewards.
		if(dead) {
			return;
		}
		health -= amount;
		if(health <= 0) {
			dead = true;
			Messenger.Broadcast<GameObject>("BossDie", gameObject);
			Messenger.Broadcast<GameObject>("BossRemove", gameObject);
			rewards.SpawnReward(gameObject, levelData);
			Destroy(gameObject);
		}
	}
}
