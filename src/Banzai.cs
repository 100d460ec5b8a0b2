/*
 * Counts kamikaze bosses that leave play and reports success when the count reaches the current
 * level's target. Enable zeroes the counter and subscribes to BossRemove, and Disable
 * unsubscribes.
 */
using UnityEngine;

[System.Serializable]
public class Banzai : Mission
{
	public int[] maxKamikaze;
	
	protected int surviveCount;
	
	public Banzai() : base() {
		name = "Banzai!";
		difficulty = 2;
		medalReward = 1;
		maxLevel = 2;
		iconFilename = "icon-misson-destroyer-j6m";
		
		// Targets per level; at level 1 two kamikaze removals are needed.
		maxKamikaze = new int[] {1, 2};
		
		if(maxKamikaze.Length != maxLevel) {
			Debug.LogError("Killing limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override void Enable()
	{
		base.Enable();
		
		surviveCount = 0;
		Messenger.AddListener<GameObject>("BossRemove", OnBossRemove);
	}
	
	public override void Disable()
	{
		base.Disable();

		Messenger.RemoveListener<GameObject>("BossRemove", OnBossRemove);
	}
	
	public override string GetDescription()
	{
		return "Survive the kamikaze wave";
	}
	
	public override string GetProgress()
	{
		return surviveCount.ToString() + " kamikazes out of " + maxKamikaze[levelAchieved].ToString();
	}

	protected virtual void OnBossRemove(GameObject enemyObj)
	{
		// Only objects that carry a KamikazeController are counted, and removals of other bosses
		// are ignored.
		if(enemyObj.GetComponent<KamikazeController>()) {
			surviveCount++;	
			
			// The test is equality, not >=, so the broadcast fires at the exact target, for
			// example on the second removal at level 1.
			if(surviveCount == maxKamikaze[levelAchieved]) {
				Messenger.Broadcast<Mission>("MissionAccomplished", this);
			}
		}
	}
}
