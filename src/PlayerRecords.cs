using UnityEngine;

/// <summary>
/// The player's totals and rank in the saved game.
/// </summary>
public class PlayerRecords : MonoBehaviour {
	
	public int totalGold;
	public int totalMedals;
	public int totalKills;
	public int totalMissionsCompleted;
	public int highestWave;
	public int numGamePlayed;
	public int secondsPlayed;
	public float waveRatio;
	public string[] rankName = new string[] {"Airman", "Airman First Class", "Sergeant", "Master Sergeant", "Commander", "Lieutenant", "Captain", "Major", "Colonel", "General", "One Who Has No Life"};
	public int playerRank;				// 1 to 11
}
