using UnityEngine;

/// <summary>
/// Per-wave tables of the regular enemies and the bosses. Rows are waves, columns of the regular
/// tables are the regularEnemies.
/// </summary>
public class EnemyStats : MonoBehaviour {
	
	public GameObject[] regularEnemies;
	public GameObject[] bosses;				// 0 BossHorton, 1 the kamikaze attack, 2 BossArado
	
	public int definedWave;
	
	public int[,] enemyPerSpawn;
	public float[,] enemyHealth;
	public float[,] baseDamage;
	public float[,] rateOfFire;
	public float[,] volleyFire;
	public int[,] shotsPerVolley;
	public float[,] spawnRate;
	public int[] maxEnemiesOnScreen;
	
	public int[] hortonTurretCount;
	public float[] hortonTurretHealth;
	public float[] hortonTurretDamage;
	public float[] hortonRateOfFire;
	public float[] hortonVolleyFire;
	public int[] hortonShotsPerVolley;
	public int[] hortonAttackStyle;
	
	public int[] kamikazeSpawnCount;
	public float[] kamikazeHealth;
	public float[] kamikazeDamage;
	public float[] kamikazeSpeed;
	public int[] kamikazeAttackStyle;
	
	public float[] aradoHealth;
	public float[] aradoRocketDamage;
	public float[] aradoRocketRateOfFire;
	public int[] aradoRocketCount;
	public float[] aradoBulletDamage;
	public float[] aradoRateOfFire;
	public int[] aradoAttackStyle;
	
	void Awake() {
		// Filled in Awake, before LevelInfo reads them in its first wave.
		definedWave = 4;
		
		// Columns: EnemyPlane1, EnemyPlane2 (from wave 2), EnemyPlane3 (from wave 4), EnemyZeppelin
		enemyPerSpawn = new int[,] {{2, 0, 0, 1}, {2, 1, 0, 1}, {2, 2, 0, 1}, {3, 2, 2, 1}};
		enemyHealth = new float[,] {{30, 40, 50, 150}, {35, 45, 55, 175}, {40, 50, 60, 200}, {45, 55, 65, 225}};
		baseDamage = new float[,] {{5, 6, 7, 8}, {5, 6, 7, 9}, {6, 7, 8, 10}, {6, 7, 8, 11}};
		rateOfFire = new float[,] {{0.3f, 0.3f, 0.3f, 0.4f}, {0.3f, 0.3f, 0.3f, 0.4f}, {0.25f, 0.25f, 0.25f, 0.35f}, {0.25f, 0.25f, 0.25f, 0.35f}};
		volleyFire = new float[,] {{3, 3, 3, 4}, {2.8f, 2.8f, 2.8f, 3.8f}, {2.6f, 2.6f, 2.6f, 3.6f}, {2.4f, 2.4f, 2.4f, 3.4f}};
		shotsPerVolley = new int[,] {{1, 2, 1, 3}, {1, 2, 2, 3}, {2, 2, 2, 4}, {2, 3, 3, 4}};
		spawnRate = new float[,] {{3, 0, 0, 12}, {3, 4, 0, 11}, {2.5f, 4, 0, 10}, {2.5f, 3.5f, 5, 9}};
		maxEnemiesOnScreen = new int[] {4, 6, 8, 10};
		
		// Bosses: 0 BossHorton, 1 the kamikaze attack, 2 BossArado
		hortonTurretCount = new int[] {2, 2, 3, 4};
		hortonTurretHealth = new float[] {100, 125, 150, 175};
		hortonTurretDamage = new float[] {5, 6, 7, 8};
		hortonRateOfFire = new float[] {0.3f, 0.3f, 0.25f, 0.25f};
		hortonVolleyFire = new float[] {3, 3, 2.5f, 2.5f};
		hortonShotsPerVolley = new int[] {3, 3, 4, 4};
		hortonAttackStyle = new int[] {0, 1, 2, 2};		// 0 straight, 1 spread, 2 both
		
		kamikazeSpawnCount = new int[] {3, 4, 5, 6};
		kamikazeHealth = new float[] {20, 25, 30, 35};
		kamikazeDamage = new float[] {10, 12, 14, 16};
		kamikazeSpeed = new float[] {15, 17, 19, 21};
		kamikazeAttackStyle = new int[] {0, 1, 2, 1};	// 0 line abreast, 1 V, 2 column
		
		aradoHealth = new float[] {500, 600, 700, 800};
		aradoRocketDamage = new float[] {15, 18, 21, 24};
		aradoRocketRateOfFire = new float[] {2, 1.8f, 1.6f, 1.4f};
		aradoRocketCount = new int[] {4, 6, 8, 10};
		aradoBulletDamage = new float[] {4, 5, 6, 7};
		aradoRateOfFire = new float[] {0.4f, 0.35f, 0.3f, 0.25f};
		aradoAttackStyle = new int[] {0, 1, 1, 2};		// 0 one gun, 1 two guns, 2 spread
	}
}
