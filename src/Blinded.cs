/*
 * Counts deaths of bosses that carry a BossArado component and reports success when the count
 * reaches the level's target. Enable resets the count and subscribes to BossDie, and Disable
 * unsubscribes.
 */
using UnityEngine;

[System.Serializable]
public class Blinded : Mission
{
	public int[] maxKills;
	
	protected int killCount;
	
	public Blinded() : base() {
		name = "Blinded";
		difficulty = 2;
		medalReward = 1;
		maxLevel = 2;
		iconFilename = "icon-misson-destroyer-auger";
		
		// Kill targets per level, indexed by levelAchieved: one at level 0 and two at level 1.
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
		return "Destroy AE-120 Auge Recon aircraft";
	}
	
	public override string GetProgress()
	{
		return killCount.ToString() + " of " + maxKills[levelAchieved].ToString() + " kills";
	}

	protected virtual void OnBossDie(GameObject bossObj)
	{
		// Boss deaths without a BossArado component leave the count untouched.
		if(bossObj.GetComponent<BossArado>()) {
			killCount++;	
			
			if(killCount == maxKills[levelAchieved]) {
				Messenger.Broadcast<Mission>("MissionAccomplished", this);
			}
		}
	}
}
