/*
 * Counts a Field Repair toward the In-Flight Repair usage target only when it starts below 20% of
 * the player's original health.
 */
using UnityEngine;

[System.Serializable]
public class EmergencyRepair : InFlightRepair
{
	public EmergencyRepair() : base() {
		name = "Emergency Repair";
		difficulty = 3;
		medalReward = 2;
		maxLevel = 3;
		iconFilename = "icon-misson-consumeable";
		maxUsage = new int[] {2, 3, 5};
		
		if(maxUsage.Length != maxLevel) {
			Debug.LogError("Usage limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override string GetDescription()
	{
		return "Use Emergency Field Repair when you only have 20% health";
	}
	
	protected override void OnStartFieldRepair()
	{
		// The comparison is strict: with originHealth 100, a repair at 19 health counts and one at
		// 20 does not.
		if(levelData.playerData.health < (levelData.playerData.originHealth * 0.20f)) {
			base.OnStartFieldRepair();
		}
	}
}
