/*
 * Counts deaths of bosses carrying a BossHorton component and reports success when the count
 * reaches the level's target. Enable resets the count and subscribes to BossDie, and Disable
 * unsubscribes.
 */
using UnityEngine;

[System.Serializable]
public class CondorHunter : Mission
{
	public int[] maxKills;
	
	protected int killCount;
	
	public CondorHunter() : base() {
		name = "Condor Hunter";
		difficulty = 2;
		medalReward = 1;
		maxLevel = 2;
		iconFilename = "icon-misson-destroyer-condor";
		
		// Needs one kill at level 0 and two at level 1, indexed by levelAchieved.
		maxKills = new int[] {1, 2};
		
		if(maxKills.Length != maxLevel) {
			Debug.LogError("Killing limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override void Enable()
	{
		base.Enable();
		
		killCount = 0;
		Messenger.AddListener<GameObject>("BossDie", OnBossDie);
	}
	
	public override void Disable()
	{
		base.Disable();

		Messenger.RemoveListener<GameObject>("BossDie", OnBossDie);
	}
	
	public override string GetDescription()
	{
		return "Destroy Condor G-32 Bomber";
	}
	
	public override string GetProgress()
	{
		return killCount.ToString() + " out of " + maxKills[levelAchieved].ToString() + " destroyed";
	}

	protected virtual void OnBossDie(GameObject bossObj)
	{
		// Deaths of other bosses do not count.
		if(bossObj.GetComponent<BossHorton>()) {
			killCount++;	
			
			// The broadcast fires on the exact match, so at level 1 the second Condor kill
			// triggers it.
			if(killCount == maxKills[levelAchieved]) {
				Messenger.Broadcast<Mission>("MissionAccomplished", this);
			}
		}
	}
}
