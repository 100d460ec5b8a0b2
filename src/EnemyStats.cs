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
}
