/*
 * A TimedDestroy variant that forwards only deaths of enemies carrying EnemyFighter1 to the base
 * handler and sets its own per-level kill targets and time windows.
 */
using UnityEngine;

[System.Serializable]
public class CF18TimedDestroy : TimedDestroy
{
	public CF18TimedDestroy() : base() {
		name = "Fast CRC-18 Destroyer";
		difficulty = 2;
		medalReward = 3;
		maxLevel = 3;
		iconFilename = "icon-misson-destroyer-cf18";
		
		maxKills = new int[] {2, 3, 4};
		// Paired with maxKills by level: level 2 means 4 kills and a 15-second window in the
		// description.
		killInterval = new float[] {5f, 10f, 15f};
		
		if(maxKills.Length != maxLevel) {
			Debug.LogError("Killing limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override string GetDescription()
	{
		return "Destroy CRC-18 Assault Fighters within " + killInterval[levelAchieved].ToString() + " seconds";
	}

	protected override void OnEnemyDie(GameObject enemyObj)
	{
		EnemyFighter1 eFighter = enemyObj.GetComponent<EnemyFighter1>();
		
		if(eFighter) {
			base.OnEnemyDie(enemyObj);
		}
	}
}
