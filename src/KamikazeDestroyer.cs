/*
 * Counts destroyed boss parts whose object name contains BossKamikaze and reports success at the
 * level's target. Enable zeroes the count and subscribes to BossPartDie, and Disable unsubscribes.
 */
using UnityEngine;

[System.Serializable]
public class KamikazeDestroyer : Mission
{
	public int[] maxKills;
	
	protected int killCount;
	
	public KamikazeDestroyer() : base() {
		name = "Kamikaze Destroyer";
		difficulty = 2;
		medalReward = 1;
		maxLevel = 3;
		iconFilename = "icon-misson-destroyer-j6m";
		
		// Targets per level are 3, 5 and 10 parts.
		maxKills = new int[] {3, 5, 10};
		
		if(maxKills.Length != maxLevel) {
			Debug.LogError("Killing limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override void Enable()
	{
		base.Enable();
		
		killCount = 0;
		Messenger.AddListener<GameObject>("BossPartDie", OnBossPartDie);
	}
	
	public override void Disable()
	{
		base.Disable();

		Messenger.RemoveListener<GameObject>("BossPartDie", OnBossPartDie);
	}
	
	public override string GetDescription()
	{
		return "Destroy J6M Bakuhatsu Fighters in kamikaze attack";
	}
	
	public override string GetProgress()
	{
		return killCount.ToString() + " out of " + maxKills[levelAchieved].ToString() + " destroyed";
	}

	protected virtual void OnBossPartDie(GameObject bossObj)
	{
		// Parts are matched by name rather than by component, and Contains also accepts names with
		// extra text around it; all other parts are ignored.
		if(bossObj.name.Contains("BossKamikaze")) {
			killCount++;	
			
			// Exact match, so at level 1 the 5th kamikaze part triggers the broadcast.
			if(killCount == maxKills[levelAchieved]) {
				Messenger.Broadcast<Mission>("MissionAccomplished", this);
			}
		}
	}
}
