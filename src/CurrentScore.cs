using UnityEngine;

/// <summary>
/// The selections for the next run and the figures of the current one, kept across scenes.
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
	
	void Awake() {
		DontDestroyOnLoad(gameObject);
	}
	
	/// <summary>
	/// Zeroes the run's figures; the selections stay.
	/// </summary>
	public void ResetScore() {
		wave = 0;
		kills = 0;
		gold = 0;
		medals = 0;
		missionsCompleted = 0;
		useBombs = 0;
		useRepair = 0;
		useFlare = 0;
		spawnEnemy = 0;
		spawnCoins = 0;
	}
	
	public void IncrementWave() {
		wave++;
		Messenger.Broadcast<int>("WaveChange", wave);
	}
	
	/// <summary>
	/// Adds to the run's gold and tells the new run total.
	/// </summary>
	public void UpdateGold(int amount) {
		gold += amount;
		Messenger.Broadcast<int>("ReceiveGold", gold);
	}
}
