/*
 * A Destroyer variant that passes a death on to the shared counter only when the dead enemy
 * carries an EnemyFighter3 component, with per-level targets of 5, 10 and 15 kills.
 */
using UnityEngine;

[System.Serializable]
public class CF12Destroyer : Destroyer
{
	public CF12Destroyer() : base() {
		name = "Briccone-12 Destroyer";
		difficulty = 1;
		medalReward = 1;
		maxLevel = 3;
		iconFilename = "icon-misson-destroyer-cf12";
		
		maxKills = new int[] {5, 10, 15};
		
		if(maxKills.Length != maxLevel) {
			Debug.LogError("Killing limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override string GetDescription()
	{
		return "Destroy Briccone-12 Marine Ambushers in one play\n(Appears at wave 4)";
	}
	
	protected override void OnEnemyDie(GameObject enemyObj)
	{
		EnemyFighter3 eFighter = enemyObj.GetComponent<EnemyFighter3>();
		
		// Other enemy types are ignored, so they never advance the count.
		if(eFighter) {
			base.OnEnemyDie(enemyObj);
		}
	}
}
