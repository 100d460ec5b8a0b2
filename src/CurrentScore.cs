using UnityEngine;

/// <summary>
/// The selections for the next run and the figures of the current one.
/// </summary>
public class CurrentScore : MonoBehaviour {
	
	public int selectedPilot;
	public int selectedControl;
	public int selectedMode;
	
	public int wave;
	public int kills;
	public int gold;
	public int medals;
	public int missionsCompleted;
	public int useBombs;
	public int useRepair;
	public int useFlare;
	public int spawnEnemy;
	public int spawnCoins;
	
	public void ResetScore() {
	}
	
	public void IncrementWave() {
	}
	
	public void UpdateGold(int amount) {
	}
}
