/*
 * A Survival variant that forwards wave changes to the base only when the player object's name
 * contains PlayerFrench. Otherwise progress shows a prompt to pick that pilot, and waves are not
 * passed on.
 */
using UnityEngine;

[System.Serializable]
public class FRASpecialist : Survival
{
	public FRASpecialist() : base() {
		name = "French Specialist";
		difficulty = 1;
		medalReward = 1;
		maxLevel = 3;
		iconFilename = "icon-misson-flags-french";
		
		// Wave targets of 3, 5 and 10 by level.
		maxWaves = new int[] {3, 5, 10};
		
		if(maxWaves.Length != maxLevel) {
			Debug.LogError("Waves array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override string GetDescription()
	{
		return "Survive the waves with Claude L'ombre";
	}
	
	public override string GetProgress()
	{	
		if(levelData.playerObject.name.Contains("PlayerFrench")) {
			return base.GetProgress();
		}
		else {
			return "Please use Claude L'ombre";	
		}
	}
	
	protected override void OnWaveChange(int newWave)
	{
		if(levelData.playerObject.name.Contains("PlayerFrench")) {
			base.OnWaveChange(newWave);
		}
	}
}
