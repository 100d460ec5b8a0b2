/*
 * A TimedDestroy variant that filters deaths down to enemies with an EnemyFighter2 component
 * before the base handler sees them. The per-level kill targets and time windows are set in the
 * constructor.
 */
using UnityEngine;

[System.Serializable]
public class CF19TimedDestroy : TimedDestroy
{
	public CF19TimedDestroy() : base() {
		name = "Fast Q-19 Destroyer";
		difficulty = 3;
		medalReward = 3;
		maxLevel = 3;
		iconFilename = "icon-misson-destroyer-cf19";
		
		maxKills = new int[] {2, 3, 4};
		killInterval = new float[] {5f, 10f, 15f};
		
		if(maxKills.Length != maxLevel) {
			Debug.LogError("Killing limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override string GetDescription()
	{
		// The window text comes from killInterval at the current level, for example 10 seconds at
		// level 1.
		return "Destroy Q-19 Quicksilver Fighters within " + killInterval[levelAchieved].ToString() + " seconds\n(Appears at wave 2)";
	}

	protected override void OnEnemyDie(GameObject enemyObj)
	{
		EnemyFighter2 eFighter = enemyObj.GetComponent<EnemyFighter2>();
		
		if(eFighter) {
			base.OnEnemyDie(enemyObj);
		}
	}
}
