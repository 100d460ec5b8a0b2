/*
 * Passes once the player goes a set number of seconds without damage. Enable stamps the start
 * time, starts a polling coroutine and subscribes to damage messages, and each damage message
 * resets the stamp, so only an unbroken stretch counts.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Avoidance : Mission
{
	public float[] maxSecs;
	
	protected float timeStarted;
	
	public Avoidance() : base() {
		name = "Avoidance";
		difficulty = 2;
		medalReward = 2;
		maxLevel = 3;
		iconFilename = "icon-misson-survival";
		
		// One limit per level, read through levelAchieved: at level 0 the player needs 15 s clear,
		// and at level 2 needs 45 s.
		maxSecs = new float[] {15f, 30f, 45f};
		
		if(maxSecs.Length != maxLevel) {
			Debug.LogError("Maximum seconds array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override void Enable()
	{
		base.Enable();
		
		timeStarted = Time.time;
		CoroutineManager.StartCoroutine(StartTimer());
		Messenger.AddListener<float>("PlayerTakingDamage", OnPlayerTakingDamage);
	}
	
	public override void Disable()
	{
		base.Disable();
		
		Messenger.RemoveListener<float>("PlayerTakingDamage", OnPlayerTakingDamage);
	}
	
	public override string GetDescription()
	{
		return "Avoid any damage";
	}
	
	public override string GetProgress()
	{
		return (Time.time - timeStarted).ToString("N") + "s out of " + maxSecs[levelAchieved].ToString() + "s";
	}
	
	protected virtual IEnumerable StartTimer()
	{
		while(enabled) {
			if(Time.time - timeStarted > maxSecs[levelAchieved]) {
				Messenger.Broadcast<Mission>("MissionAccomplished", this);
			}
			
			// The check runs every quarter second while enabled, so success lands up to 0.25 s
			// after the limit passes.
			yield return new CoroutineManager.WaitForSeconds(0.25f);
		}
	}
	
	protected virtual void OnPlayerTakingDamage(float healthModifier)
	{
		timeStarted = Time.time;
	}
}
