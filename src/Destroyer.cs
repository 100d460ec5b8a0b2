/*
 * Counts any enemy death during a play and reports success when the count reaches the target for
 * levelAchieved; the subclasses filter which deaths reach OnEnemyDie. Enable zeroes the count and
 * subscribes to EnemyDie, and Disable unsubscribes.
 */
using UnityEngine;

[System.Serializable]
public class Destroyer : Mission
{
	public int[] maxKills;
	
	protected int killCount;
	
	public Destroyer() : base() {
		name = "Destroyer";
		difficulty = 1;
		medalReward = 1;
		maxLevel = 3;
		iconFilename = "icon-misson-destroyer";
		
		// Targets by level are 10, 25 and 40 kills.
		maxKills = new int[] {10, 25, 40};
		
		if(maxKills.Length != maxLevel) {
			Debug.LogError("Killing limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override void Enable()
	{
		base.Enable();
		
		killCount = 0;
		Messenger.AddListener<GameObject>("EnemyDie", OnEnemyDie);
	}
	
	public override void Disable()
	{
		base.Disable();

		Messenger.RemoveListener<GameObject>("EnemyDie", OnEnemyDie);
	}
	
	public override string GetDescription()
	{
		return "Destroy any enemies in one play";
	}
	
	public override string GetProgress()
	{
		return killCount.ToString() + " out of " + maxKills[levelAchieved].ToString() + " destroyed";
	}

	protected virtual void OnEnemyDie(GameObject enemyObj)
	{
		killCount++;	
		
		// The test is an exact match, so the broadcast happens on the 10th kill at level 0.
		if(killCount == maxKills[levelAchieved]) {
			Messenger.Broadcast<Mission>("MissionAccomplished", this);
		}
	}
}
