/*
 * A Destroyer variant that counts only enemies carrying an EnemyFighter2 component, against
 * targets of 5, 10 and 15 kills per level.
 */
using UnityEngine;

[System.Serializable]
public class CF19Destroyer : Destroyer
{
	public CF19Destroyer() : base() {
		name = "Q-19 Quicksilver Destroyer";
		difficulty = 1;
		medalReward = 1;
		maxLevel = 3;
		iconFilename = "icon-misson-destroyer-cf19";
		
		maxKills = new int[] {5, 10, 15};
		
		if(maxKills.Length != maxLevel) {
			Debug.LogError("Killing limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override string GetDescription()
	{
		return "Destroy Q-19 Quicksilver Fighters in one play\n(Appears at wave 2)";
	}
	
	protected override void OnEnemyDie(GameObject enemyObj)
	{
		EnemyFighter2 eFighter = enemyObj.GetComponent<EnemyFighter2>();
		
		// Enemies without EnemyFighter2 never reach the base counter or its success check.
		if(eFighter) {
			base.OnEnemyDie(enemyObj);
		}
	}
}
