/*
 * A Specialist mission cut down to a single flare. Because a flare stopping resets the
 * destroyed-bullet count, only bullets destroyed during one flare can reach the level's target.
 */
using UnityEngine;

[System.Serializable]
public class CountermeasureExpert : CountermeasureSpecialist
{
	public CountermeasureExpert() : base() {
		name = "Flare Expert";
		difficulty = 3;
		medalReward = 3;
		maxLevel = 3;
		iconFilename = "icon-misson-consumeable";
		
		maxBullet = new int[] {20, 35, 50};
		
		if(maxBullet.Length != maxLevel) {
			Debug.LogError("Kill limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override string GetDescription()
	{
		return "Destroy enemy bullets using only 1 countermeasure flare";
	}
	
	public override string GetProgress()
	{
		if(flareEquipped) {
			return "Destroy at least " + maxBullet[levelAchieved].ToString() + " bullets";
		}
		else {
			return "Please equip Flare";	
		}
	}
	
	/// <summary>
	/// Unlike the base, this also zeroes bulletExploded, so 19 bullets in one flare and 1 in the
	/// next does not reach 20.
	/// </summary>
	protected override void OnStopFlare()
	{
		flareStarted = false;
		bulletExploded = 0;
	}
}
