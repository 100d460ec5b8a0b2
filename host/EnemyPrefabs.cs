// The enemies' prefabs, which the game scene's EnemyStats spawns: the regular planes, the zeppelin
// and the three bosses, with their bullets and rewards.
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		static GameObject[] regularEnemies, bosses;

		/// <summary>After RegisterPlay: the rewards and the enemy bullet are its assets.</summary>
		static void RegisterEnemies()
		{
			GameObject bullet = (GameObject)Resources.assets["EnemyBullet"];
			GameObject rocket = Shot("EnemyRocket", "EnemyBullet", 25, 0, 5);

			regularEnemies = new GameObject[] {
				Fighter<EnemyFighter1>("EnemyPlane1", 8, new Vector3(0, -0.3f, 1), 1, 1, bullet),
				Fighter<EnemyFighter2>("EnemyPlane2", 12, Vector3.forward, 1, 1, bullet),
				Fighter<EnemyFighter3>("EnemyPlane3", 8, new Vector3(0, 0.3f, 1), 1, 1, bullet),
				Fighter<RegularEnemy>("EnemyZeppelin", 4, Vector3.forward, 3, 3, bullet)
			};

			// The bosses' own values are those of the last defined wave: a boss first drawn past the
			// defined waves gets its increases on top of them.
			BossTurret turret = Enemy("BossTurret", "Enemy", 1).AddComponent<BossTurret>();
			turret.bullet = bullet;
			turret.health = 175;
			turret.damage = 8;
			turret.straightShootCooldown = turret.spreadShootCooldown = 0.25f;
			turret.straightAttackInterval = turret.spreadAttackInterval = 2.5f;
			turret.straightShotsPerAttack = turret.spreadShotsPerAttack = 4;
			BossHorton horton = Enemy("BossHorton", "Untagged", 4).AddComponent<BossHorton>();
			horton.turret = turret.gameObject;
			horton.numberOfTurret = 4;
			horton.attackType = 2;
			horton.rewards = Rewards(5);

			BossKamikaze plane = Enemy("BossKamikaze", "Enemy", 1).AddComponent<BossKamikaze>();
			plane.GetComponent<Collider>().isTrigger = true;
			plane.health = 35;
			plane.damage = 16;
			plane.speed = 21;
			KamikazeController kamikaze = Enemy("KamikazeAttack", "Untagged", 0).AddComponent<KamikazeController>();
			kamikaze.kamikazePlane = plane.gameObject;
			kamikaze.maxWave = 6;
			kamikaze.overrideFormation = 1;

			BossArado arado = Enemy("BossArado", "Enemy", 3).AddComponent<BossArado>();
			arado.bullet = bullet;
			arado.rocket = rocket;
			arado.health = 800;
			arado.rocketDamage = 24;
			arado.rocketCooldown = 1.4f;
			arado.rocketAmmo = 10;
			arado.damage = 7;
			arado.gunCooldown = 0.25f;
			arado.gunType = 2;
			arado.rewards = Rewards(5);
			bosses = new GameObject[] { horton.gameObject, kamikaze.gameObject, arado.gameObject };
		}

		static void ArmEnemies(EnemyStats stats)
		{
			stats.regularEnemies = regularEnemies;
			stats.bosses = bosses;
		}

		static GameObject Enemy(string name, string tag, float radius)
		{
			GameObject go = Build.Prefab(name);
			go.tag = tag;
			go.AddComponent<Collider>().radius = radius;
			Resources.assets[name] = go;
			return go;
		}

		/// <summary>A regular enemy: its way, its bullet, its rewards and the body they drop from.</summary>
		static GameObject Fighter<T>(string name, float speed, Vector3 way, float radius, int coins, GameObject bullet) where T : RegularEnemy, new()
		{
			GameObject go = Enemy(name, "Enemy", radius);
			T enemy = go.AddComponent<T>();
			enemy.speed = speed;
			enemy.way = way;
			enemy.bullet = bullet;
			enemy.rewards = Rewards(coins);
			GameObject body = Build.Prefab("base");
			body.transform.parent = go.transform;
			body.transform.localScale = new Vector3(radius * 2, radius, radius * 2);
			body.AddComponent<Renderer>();
			return go;
		}

		static RewardSpawn Rewards(int coins)
		{
			RewardSpawn rewards = new RewardSpawn();
			rewards.coins = new GameObject[] { (GameObject)Resources.assets["Coin"] };
			rewards.buffs = new GameObject[] { (GameObject)Resources.assets["HealthPack"], (GameObject)Resources.assets["BuffInvincibility"], (GameObject)Resources.assets["BuffSpreadAttack"], (GameObject)Resources.assets["BuffDoubleDamage"], (GameObject)Resources.assets["BuffHomingMissile"] };
			rewards.howManyCoins = coins;
			return rewards;
		}
	}
}
