using UnityEngine;

/// <summary>
/// Base of the missions of several kills within a time.
/// </summary>
[System.Serializable]
public abstract class TimedDestroy : Mission
{
	public int[] maxKills;
	public float[] killInterval;
	
	public override string GetProgress()
	{
		return string.Empty;
	}
	
	protected virtual void OnEnemyDie(GameObject enemyObj)
	{
	}
}
