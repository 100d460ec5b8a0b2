using UnityEngine;

/// <summary>
/// Base of the damage-taking missions: accomplished when the damage of the play reaches a share of
/// the player's origin health.
/// </summary>
[System.Serializable]
public abstract class Sentinel : Mission
{
	public float[] maxHealthPercentage;
	
	protected float damageCount;
	protected float originHealth;
	
	public Sentinel() : base() {
		medalReward = 2;
		iconFilename = "icon-misson-survival";
	}
	
	public override void Enable()
	{
		base.Enable();
		
		damageCount = 0f;
		originHealth = levelData.playerData.originHealth;
		Messenger.AddListener<float>("PlayerTakingDamage", OnPlayerTakingDamage);
	}
	
	public override void Disable()
	{
		base.Disable();
		
		Messenger.RemoveListener<float>("PlayerTakingDamage", OnPlayerTakingDamage);
	}
	
	public override string GetProgress()
	{
		return damageCount.ToString("N0") + " out of " + (maxHealthPercentage[levelAchieved] * originHealth).ToString("N0") + " damage taken";
	}
	
	protected virtual void OnPlayerTakingDamage(float healthModifier)
	{
		// healthModifier is negative for damage.
		damageCount += -healthModifier;
		
		// The count only grows, so it is met once; the mission is disabled when accomplished.
		if(damageCount >= maxHealthPercentage[levelAchieved] * originHealth) {
			Messenger.Broadcast<Mission>("MissionAccomplished", this);
		}
	}
}
