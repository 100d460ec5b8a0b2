using UnityEngine;

/// <summary>
/// Base of the missions of waves survived: each new wave after the first means one more wave
/// survived.
/// </summary>
[System.Serializable]
public abstract class Survival : Mission
{
	public int[] maxWaves;
	
	protected int waveCount;
	
	public override void Enable()
	{
		base.Enable();
		
		waveCount = 0;
		Messenger.AddListener<int>("WaveChange", OnWaveChange);
	}
	
	public override void Disable()
	{
		base.Disable();
		
		Messenger.RemoveListener<int>("WaveChange", OnWaveChange);
	}
	
	public override string GetProgress()
	{
		return waveCount.ToString() + " out of " + maxWaves[levelAchieved].ToString() + " waves survived";
	}
	
	protected virtual void OnWaveChange(int newWave)
	{
		// Wave 1 starts the play; nothing has been survived yet.
		if(newWave > 1) {
			waveCount++;
			
			// Uses == so it broadcasts once, at the exact target.
			if(waveCount == maxWaves[levelAchieved]) {
				Messenger.Broadcast<Mission>("MissionAccomplished", this);
			}
		}
	}
}
