/*
 * Counts flare launches during a play and reports success when the count reaches the current
 * level's target. Enable checks whether the flare consumable is equipped, zeroes the count and
 * subscribes to StartFlare, and Disable unsubscribes.
 */
using UnityEngine;

[System.Serializable]
public class CountermeasureLaunched : Mission
{
	public int[] maxUsage;
	
	protected bool flareEquipped;
	
	protected int flareUsage;
	
	public CountermeasureLaunched() : base() {
		name = "Countermeasure Launcher";
		difficulty = 3;
		medalReward = 1;
		maxLevel = 3;
		iconFilename = "icon-misson-consumeable";
		
		maxUsage = new int[] {10, 20, 30};
		
		if(maxUsage.Length != maxLevel) {
			Debug.LogError("Usage limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override void Enable()
	{
		base.Enable();
		
		// Consumable value 3 is treated as the flare. In this class the flag only switches the
		// progress text.
		flareEquipped = levelData.armoryData.consumablesEquipped == 3 ? true : false;
		flareUsage = 0;
		Messenger.AddListener<GameObject>("StartFlare", OnStartFlare);
	}
	
	public override void Disable()
	{
		base.Disable();

		Messenger.RemoveListener<GameObject>("StartFlare", OnStartFlare);
	}
	
	public override string GetDescription()
	{
		return "Use countermeasure flare in a play";
	}
	
	public override string GetProgress()
	{
		if(flareEquipped) {
			return flareUsage.ToString() + " out of " + maxUsage[levelAchieved].ToString() + " usage";	
		}
		else {
			return "Please equip Flare";	
		}
	}
	
	protected virtual void OnStartFlare(GameObject bombObj)
	{
		flareUsage++;
		
		// Fires on the exact match, for example on the 10th launch at level 0.
		if(flareUsage == maxUsage[levelAchieved]) {
			Messenger.Broadcast<Mission>("MissionAccomplished", this);
		}
	}
}
