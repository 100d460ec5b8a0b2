using UnityEngine;

/// <summary>
/// Base of the damage-taking missions.
/// </summary>
[System.Serializable]
public abstract class Sentinel : Mission
{
	public float[] maxHealthPercentage;
	
	protected float damageCount;
	protected float originHealth;
	
	public override string GetProgress()
	{
		return string.Empty;
	}
	
	protected virtual void OnPlayerTakingDamage(float healthModifier)
	{
	}
}
