/*
 * A Destroyer variant whose kill counter advances only for enemies with an EnemyFighter1
 * component, with targets of 5, 10 and 15 kills for the three levels.
 */
using UnityEngine;

[System.Serializable]
public class CF18Destroyer : Destroyer
{
	public CF18Destroyer() : base() {
		name = "CRC-18 Destroyer";
		difficulty = 1;
		medalReward = 1;
		maxLevel = 3;
		iconFilename = "icon-misson-destroyer-cf18";
		
		maxKills = new int[] {5, 10, 15};
		
		if(maxKills.Length != maxLevel) {
			Debug.LogError("Killing limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override string GetDescription()
	{
		return "Destroy CRC-18 Assault Fighters in one play";
	}
	
	protected override void OnEnemyDie(GameObject enemyObj)
	{
		EnemyFighter1 eFighter = enemyObj.GetComponent<EnemyFighter1>();
		
		// Deaths of any other enemy type are dropped before they reach the base count.
		if(eFighter) {
			base.OnEnemyDie(enemyObj);	
		}
	}
}
