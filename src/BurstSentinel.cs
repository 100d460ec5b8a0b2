using UnityEngine;

/// <summary>
/// Passes when enough damage lands inside one window of maxTimer seconds. The sizes differ by
/// level, e.g. 25% of origin health within 3 s at level 0.
/// </summary>
[System.Serializable]
public class BurstSentinel : Sentinel
{
	public float[] maxTimer;
	
	protected float timer;
	
	public BurstSentinel() : base() {
		name = "Burst Sentinel";
		difficulty = 3;
		maxLevel = 3;
		
		maxHealthPercentage = new float[] {0.25f, 0.5f, 0.75f};
		// Only maxHealthPercentage is checked against maxLevel, so this array also needs maxLevel
		// entries.
		maxTimer = new float[] {3f, 5f, 5f};

		if(maxHealthPercentage.Length != maxLevel) {
			Debug.LogError("Damage limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override void Enable()
	{
		base.Enable();
		
		timer = 0f;
	}

	public override string GetDescription()
	{
		return "Take damage within " + maxTimer[levelAchieved].ToString() + " seconds";
	}
	
	protected override void OnPlayerTakingDamage(float healthModifier)
	{
		// A hit after the window has ended opens a new window, and that hit's own damage is the
		// first counted in it.
		if(Time.time - timer > maxTimer[levelAchieved]) {
			timer = Time.time;
			damageCount = 0f;
		}
		
		// healthModifier is negative when damage is taken, so it is negated to add up the
		// damage.
		damageCount += -healthModifier;
		
		if(damageCount >= maxHealthPercentage[levelAchieved] * originHealth) {
			Messenger.Broadcast<Mission>("MissionAccomplished", this);
		}
	}
}
