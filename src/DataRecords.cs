/*
 * Builds the rank title table and copies the player's totals from the saved game's PlayerRecords
 * and SavedMissions into strings, once, in Start. HangarController.ShowRecords later displays
 * these strings, so totals that change after Start are not reflected.
 */
using UnityEngine;

public class DataRecords : MonoBehaviour
{
	public GameObject savedGame;
	public string[] rankName;
	public string medal;
	public string gold;
	public string wave;
	public string kills;
	public string missionsDone;
	
	void Awake()
	{
		savedGame = GameObject.FindGameObjectWithTag("Saved Game");
	}
	
	void Start()
	{
		rankName = new string[11];
		
		rankName[0] = "Airman";
		rankName[1] = "Airman \nFirst Class";
		rankName[2] = "Sergeant";
		rankName[3] = "Master \nSergeant";
		rankName[4] = "Commander";
		rankName[5] = "Lieutenant";
		rankName[6] = "Captain";
		rankName[7] = "Major";
		rankName[8] = "Colonel";
		rankName[9] = "General";
		rankName[10] = "One Who Has \nNo Life";
		medal = savedGame.GetComponent<PlayerRecords>().totalMedals.ToString();
		gold = savedGame.GetComponent<PlayerRecords>().totalGold.ToString();
		wave = savedGame.GetComponent<PlayerRecords>().highestWave.ToString();
		kills = savedGame.GetComponent<PlayerRecords>().totalKills.ToString();
		// Formats as the completed count, the word "of", then the total; for example, 4 completed
		// of 12 levels gives "4 of 12".
		missionsDone = savedGame.GetComponent<PlayerRecords>().totalMissionsCompleted.ToString() + " of " + savedGame.GetComponent<SavedMissions>().totalMissionLevels.ToString();
	}
}
