using UnityEngine;

/// <summary>
/// Base of the missions of waves survived.
/// </summary>
[System.Serializable]
public abstract class Survival : Mission
{
	public int[] maxWaves;
	
	public override string GetProgress()
	{
		return string.Empty;
	}
	
	protected virtual void OnWaveChange(int newWave)
	{
	}
}
