/*
 * A Destroyer variant that counts kills only when the armory item at index 3 was equipped at the
 * time the mission was enabled, with targets of 10, 20 and 30 kills.
 */
using UnityEngine;

[System.Serializable]
public class ExtraGunDestroyer : Destroyer
{
	protected bool extraGunEquipped;
	
	public ExtraGunDestroyer() : base() {
		name = "Three Pronged Attack";
		difficulty = 3;
		medalReward = 1;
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
		
		// The flag is read once per Enable, after the base setup, so a change later in the play is
		// not seen.
		extraGunEquipped = levelData.armoryData.itemEquipped[3];
	}
	
	public override string GetDescription()
	{
		return "Destroy any enemies with the Additional Machine Gun equipped";
	}
	
	public override string GetProgress()
	{
		if(extraGunEquipped) {
			return base.GetProgress();
		}
		else {
			return "Please equip Additional Machine Gun";
		}
	}

	protected override void OnEnemyDie(GameObject enemyObj)
	{
		// Without the item every kill is dropped, and progress shows the equip prompt instead of
		// the count.
		if(extraGunEquipped) {
			base.OnEnemyDie(enemyObj);
		}
	}
}
