/*
 * A Survival variant that forwards wave changes only when the player object's name contains
 * PlayerKorea, and otherwise shows a prompt to use that pilot.
 */
using UnityEngine;

[System.Serializable]
public class KORSpecialist : Survival
{
	public KORSpecialist () : base ()
	{
		name = "Korean Specialist";
		difficulty = 3;
		medalReward = 1;
		maxLevel = 3;
		
		// Targets of 3, 5 and 10 waves by level.
		maxWaves = new int[] { 3, 5, 10 };
		
		if(maxWaves.Length != maxLevel) {
			Debug.LogError ("Waves array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override string GetDescription ()
	{
		return "Survive the waves with Byin Tang Hwalyeohan";
	}
	
	public override string GetProgress ()
	{
		if (levelData.playerObject.name.Contains ("PlayerKorea")) {
			return base.GetProgress ();
		} else {
			return "Please use Byin Tang Hwalyeohan";
		}
	}
	
	protected override void OnWaveChange (int newWave)
	{
		// The name is checked on every wave change, because the player object is read from
		// levelData each time.
		if (levelData.playerObject.name.Contains ("PlayerKorea")) {
			base.OnWaveChange (newWave);
		}
	}
}
