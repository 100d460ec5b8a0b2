/*
 * A TimedDestroy variant limited to enemies that carry an EnemyFighter3 component. Only those
 * deaths reach the base handler, and the per-level kill targets and time windows are set in the
 * constructor.
 */
using UnityEngine;

[System.Serializable]
public class CF12TimedDestroy : TimedDestroy
{
	public CF12TimedDestroy() : base() {
		name = "Fast Briccone-12 Destroyer";
		difficulty = 3;
		medalReward = 3;
		maxLevel = 3;
		iconFilename = "icon-misson-destroyer-cf12";
		
		maxKills = new int[] {2, 3, 4};
		// Seconds per level, which also appear in the description; at level 0 it reads "within 5
		// seconds".
		killInterval = new float[] {5f, 10f, 15f};
		
		if(maxKills.Length != maxLevel) {
			Debug.LogError("Killing limit array size must be the same as the maximum level defined in the class");
		}
	}

	public override string GetDescription()
	{
		return "Destroy Briccone-12 Marine Ambushers within " + killInterval[levelAchieved].ToString() + " seconds\n(Appears at wave 4)";
	}

	protected override void OnEnemyDie(GameObject enemyObj)
	{
		EnemyFighter3 eFighter = enemyObj.GetComponent<EnemyFighter3>();
		
		if(eFighter) {
			base.OnEnemyDie(enemyObj);
		}
	}
}
