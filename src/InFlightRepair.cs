/*
 * Counts Field Repair uses during a play and reports success at the level's target. Subclasses add
 * a health condition by overriding OnStartFieldRepair and calling the base only when it holds.
 * Enable notes whether the repair consumable is equipped, zeroes the count and subscribes to
 * StartFieldRepair, and Disable unsubscribes.
 */
using UnityEngine;

[System.Serializable]
public class InFlightRepair : Mission
{
	public int[] maxUsage;
	
	protected int repairUsage;
	
	protected bool fieldRepairEquipped;
	
	public InFlightRepair() : base() {
		name = "In-Flight Repair";
		difficulty = 3;
		medalReward = 1;
		maxLevel = 3;
		iconFilename = "icon-misson-consumeable";
		maxUsage = new int[] {5, 10, 20};
		
		if(maxUsage.Length != maxLevel) {
			Debug.LogError("Usage limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override void Enable()
	{
		base.Enable();
		
		// Consumable value 2 marks the repair consumable; the flag only changes the progress text.
		fieldRepairEquipped = levelData.armoryData.consumablesEquipped == 2 ? true : false;
		repairUsage = 0;
		Messenger.AddListener("StartFieldRepair", OnStartFieldRepair);
	}
	
	public override void Disable()
	{
		base.Disable();

		Messenger.RemoveListener("StartFieldRepair", OnStartFieldRepair);
	}
	
	public override string GetDescription()
	{
		return "Use Emergency Field Repair during a game";
	}
	
	public override string GetProgress()
	{
		if(fieldRepairEquipped) {
			return repairUsage.ToString() + " out of " + maxUsage[levelAchieved].ToString() + " usage";
		}
		else {
			return "Please equip Emergency Repair";
		}
	}
	
	protected virtual void OnStartFieldRepair()
	{
		repairUsage++;
		
		// Exact match, so at level 0 the 5th counted repair triggers the broadcast.
		if(repairUsage == maxUsage[levelAchieved]) {
			Messenger.Broadcast<Mission>("MissionAccomplished", this);
		}
	}
}
