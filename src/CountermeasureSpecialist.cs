/*
 * Counts enemy bullets destroyed while a flare is active and reports success at the level's
 * target. StartFlare sets flareStarted, StopFlare clears it, and EnemyBulletExplode adds to the
 * count only while it is set. The count carries over across flares here, and subclasses can change
 * that by overriding OnStopFlare. Enable resets all three fields and subscribes to the three
 * messages, and Disable unsubscribes them.
 */
using UnityEngine;

[System.Serializable]
public class CountermeasureSpecialist : Mission
{
	public int[] maxBullet;
	
	protected bool flareEquipped;
	protected bool flareStarted;
	protected int bulletExploded;
	
	public CountermeasureSpecialist() : base() {
		name = "Flare Specialist";
		difficulty = 3;
		medalReward = 2;
		maxLevel = 3;
		iconFilename = "icon-misson-consumeable";
		
		maxBullet = new int[] {20, 35, 50};
		
		if(maxBullet.Length != maxLevel) {
			Debug.LogError("Kill limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override void Enable()
	{
		base.Enable();
		
		// Consumable value 3 means the flare; the flag only selects the progress text.
		flareEquipped = levelData.armoryData.consumablesEquipped == 3 ? true : false;
		flareStarted = false;
		bulletExploded = 0;
		Messenger.AddListener<GameObject>("StartFlare", OnStartFlare);
		Messenger.AddListener("EnemyBulletExplode", OnEnemyBulletExplode);
		Messenger.AddListener("StopFlare", OnStopFlare);
	}
	
	public override void Disable()
	{
		base.Disable();

		Messenger.RemoveListener<GameObject>("StartFlare", OnStartFlare);
		Messenger.RemoveListener("EnemyBulletExplode", OnEnemyBulletExplode);
		Messenger.RemoveListener("StopFlare", OnStopFlare);
	}
	
	public override string GetDescription()
	{
		return "Destroy enemy bullets with Countermeasure Flares";
	}
	
	public override string GetProgress()
	{
		if(flareEquipped) {
			return bulletExploded.ToString() + " out of " + maxBullet[levelAchieved].ToString() + " destroyed";
		}
		else {
			return "Please equip Flare";	
		}
	}
	
	protected virtual void OnStartFlare(GameObject bombObj)
	{
		flareStarted = true;
	}
	
	protected virtual void OnEnemyBulletExplode()
	{
		// Bullet explosions outside an active flare are not counted.
		if(flareStarted) {
			bulletExploded += 1;
			
			if(bulletExploded == maxBullet[levelAchieved]) {
				Messenger.Broadcast<Mission>("MissionAccomplished", this);
			}
		}
	}
	
	protected virtual void OnStopFlare()
	{
		flareStarted = false;
	}
}
