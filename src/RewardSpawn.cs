/*
 * Plain serializable class that a destroyed target's owner calls to drop rewards. SpawnReward
 * stores the target and level data in fields, and the private helpers then read them. A roll may
 * add one random buff, then each coin slot spawns a random coin prefab. Each drop is placed inside
 * the target's base renderer bounds, or else within the player's movement limits, or else along a
 * fixed fallback strip.
 */
using UnityEngine;

/// <summary>
/// Spawn rewards when a target is destroyed
/// </summary>
[System.Serializable]
public class RewardSpawn
{
	public GameObject[] coins, buffs;
	public int howManyCoins = 1;
    public float powerupProbability = 0.4f;

	private GameObject go;
	private LevelInfo levelData;
	private GameObject playerObj;
	private Player playerData;
	private Transform bodyBounds;
	
    /// <summary>
    /// Every call overwrites the cached target, level and player, so the helpers always work on the
    /// most recent target.
    /// </summary>
    public void SpawnReward(GameObject target, LevelInfo gameController) {
    	go = target;
		levelData = gameController;
    	
    	playerData = levelData.playerData;
    	// The "base" child is optional. Without it, SpawnAReward falls back to player-relative
    	// placement.
    	bodyBounds = go.transform.FindChild("base");
    	
    	RandomizeSpawn();
    }
    
	private void RandomizeSpawn()
	{
		// With powerupProbability 0.4, about 40% of calls drop a single buff, and each buff prefab
		// is equally likely.
		if (buffs.Length > 0 && Random.value < powerupProbability)
		{
			int chooseBuffs = Random.Range(0, buffs.Length);
			SpawnAReward(buffs[chooseBuffs]);
		}

		if (coins.Length > 0)
		{
			// Each of the howManyCoins rolls picks its prefab independently, so one target can
			// drop a mix of coin types.
			for (int i = 0; i < howManyCoins; i++)
			{
				int chooseCoin = Random.Range(0, coins.Length);
				SpawnAReward(coins[chooseCoin]);
				// spawnCoins adds the prefab's raw goldValue. Pickup later pays that value scaled
				// by wave, so the two totals can differ.
				levelData.scoreData.spawnCoins += coins[chooseCoin].GetComponent<Coin>().goldValue;
			}
		}
	}
	
	private void SpawnAReward(GameObject reward)
	{
		if (bodyBounds)
		{
			// Float Random.Range includes both ends, so coins can land on the very edge of the
			// base bounds.
			Object.Instantiate(reward, new Vector3(Random.Range(bodyBounds.renderer.bounds.min.x, bodyBounds.renderer.bounds.max.x), Random.Range(bodyBounds.renderer.bounds.min.y, bodyBounds.renderer.bounds.max.y), Random.Range(bodyBounds.renderer.bounds.min.z, bodyBounds.renderer.bounds.max.z)), Quaternion.identity);
		}
		else if (playerData)
		{
			// x and y fall within the player's symmetric movement and height limits, at the
			// target's depth.
			Object.Instantiate(reward, new Vector3(Random.Range(-playerData.movementLimit, playerData.movementLimit), Random.Range(-playerData.heightLimit,playerData.heightLimit), go.transform.position.z), Quaternion.identity);
		}
		else
		{
			// Last fallback: x between 0 and 9, y at 0, depth taken from the target.
			Object.Instantiate(reward, new Vector3(Random.Range(0f, 9f), 0, go.transform.position.z), Quaternion.identity);
		}
	}
}
