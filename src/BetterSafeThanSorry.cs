/*
 * Reuses the In-Flight Repair usage counter but counts a repair only when it starts above 75% of
 * the player's original health.
 */
using UnityEngine;

[System.Serializable]
public class BetterSafeThanSorry : InFlightRepair
{
	public BetterSafeThanSorry() : base() {
		name = "Better Safe Than Sorry";
		difficulty = 3;
		medalReward = 3;
		maxLevel = 3;
		iconFilename = "icon-misson-consumeable";
		maxUsage = new int[] {5, 8, 10};
		
		if(maxUsage.Length != maxLevel) {
			Debug.LogError("Usage limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override string GetDescription()
	{
		return "Use the Emergency Field Repair while you have 75% or more health";
	}
	
	protected override void OnStartFieldRepair()
	{
		// The comparison is strict: with originHealth 100, a repair at exactly 75 health is not
		// counted and one at 76 is.
		if(levelData.playerData.health > (levelData.playerData.originHealth * 0.75f)) {
			base.OnStartFieldRepair();
		}
	}
}
