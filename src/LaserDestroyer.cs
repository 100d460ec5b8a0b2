/*
 * A Destroyer variant that counts kills only when the armory item at index 5 was equipped at
 * Enable, with targets of 10, 20 and 30 kills.
 */
using UnityEngine;

[System.Serializable]
public class LaserDestroyer : Destroyer
{
	protected bool laserEquipped;
	
	public LaserDestroyer() : base() {
		name = "Precision Destroyer";
		difficulty = 1;
		maxLevel = 3;
		iconFilename = "icon-misson-upgrade";
		
		maxKills = new int[] {10, 20, 30};
		
		if(maxKills.Length != maxLevel) {
			Debug.LogError("Killing limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override void Enable()
	{
		base.Enable();
		
		// The flag is read once, after the base setup has reset the kill count.
		laserEquipped = levelData.armoryData.itemEquipped[5];
	}
	
	public override string GetDescription()
	{
		return "Destroy the enemies with EZ-4 Laser Emitter equipped";
	}
	
	public override string GetProgress()
	{
		if(laserEquipped) {
			return base.GetProgress();
		}
		else {
			return "Please equip EZ-4 Laser Emitter";
		}
	}
	
	protected override void OnEnemyDie(GameObject enemyObj)
	{
		// With the item missing, kills are dropped and progress shows the equip prompt.
		if(laserEquipped) {
			base.OnEnemyDie(enemyObj);
		}
	}
}
