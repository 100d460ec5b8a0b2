using UnityEngine;

/// <summary>
/// Loads and saves the game's saved values through PlayerPrefs.
/// </summary>
public class SaveGameController : MonoBehaviour {
	
	public void SaveArmoryStatus() {
	}
	
	public void SavePlayerRecords() {
	}
	
	public void SaveMissionRecords() {
	}
	
	public void SaveGameOptions() {
	}
}
