using UnityEngine;

/// <summary>
/// Base of the missions of several kills within a time: the kills must fall within killInterval
/// seconds of the window's first kill.
/// </summary>
[System.Serializable]
public abstract class TimedDestroy : Mission
{
	public int[] maxKills;
	public float[] killInterval;
	
	protected int killCount;
	protected float windowStart;
	
	public override void Enable()
	{
		base.Enable();
		
		killCount = 0;
		Messenger.AddListener<GameObject>("EnemyDie", OnEnemyDie);
	}
	
	public override void Disable()
	{
		base.Disable();
		
		Messenger.RemoveListener<GameObject>("EnemyDie", OnEnemyDie);
	}
	
	public override string GetProgress()
	{
		return killCount.ToString() + " out of " + maxKills[levelAchieved].ToString() + " destroyed";
	}
	
	protected virtual void OnEnemyDie(GameObject enemyObj)
	{
		// The first kill, or a kill after the window has ended, opens a new window.
		if(killCount == 0 || Time.time - windowStart > killInterval[levelAchieved]) {
			windowStart = Time.time;
			killCount = 1;
		}
		else {
			killCount++;
		}
		
		// Uses == so it broadcasts once, at the exact target.
		if(killCount == maxKills[levelAchieved]) {
			Messenger.Broadcast<Mission>("MissionAccomplished", this);
		}
	}
}
