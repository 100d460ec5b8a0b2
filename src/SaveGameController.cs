/*
 * The saved game lives in PlayerPrefs for four components on this object. Awake keeps the object
 * across scenes, finds ArmoryStatus, PlayerRecords, SavedOptions and SavedMissions beside it and
 * loads each one. A missing key takes its default, and the loaded options set the audio volumes.
 * Each Save method writes back under the same keys and then calls PlayerPrefs.Save. Array entries
 * are keyed by a name plus an index, and the loops run over the components' current array lengths.
 */
using UnityEngine;

/// <summary>
/// Loads every saved value when the "Saved Game" essential is made, and saves them through
/// PlayerPrefs. A new save gets the defaults.
/// </summary>
public class SaveGameController : MonoBehaviour {
	
	/// <summary>
	/// These are default prices by item index, used when no "itemPrice" key is saved.
	/// LoadArmoryStatus indexes this with itemPrice's length, so itemPrice may hold at most 13
	/// entries.
	/// </summary>
	private static readonly int[] defaultPrice = new int[] {1500, 1000, 2000, 2500, 3000, 5000, 500, 500, 500, 5000, 7500, 10000, 20000};
	
	private ArmoryStatus armoryData;
	private PlayerRecords recordsData;
	private SavedOptions optionsData;
	private SavedMissions missionsData;
	
	void Awake() {
		// Keeps the loaded data alive through every scene load.
		DontDestroyOnLoad(gameObject);
		
		armoryData = GetComponent<ArmoryStatus>();
		recordsData = GetComponent<PlayerRecords>();
		optionsData = GetComponent<SavedOptions>();
		missionsData = GetComponent<SavedMissions>();
		
		LoadArmoryStatus();
		LoadPlayerRecords();
		LoadGameOptions();
		LoadMissionRecords();
		
		// Music and sound are on or off only, so the volume is 1 or 0.
		AudioController.SetCategoryVolume("Music", optionsData.optionMusic ? 1 : 0);
		AudioController.SetCategoryVolume("SoundFX", optionsData.optionSound ? 1 : 0);
	}
	
	private static bool GetBool(string key, bool defaultValue) {
		// Booleans are stored as 1 and 0; any other stored number reads as false.
		return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
	}
	
	private static void SetBool(string key, bool value) {
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}
	
	private void LoadArmoryStatus() {
		armoryData.playerGold = PlayerPrefs.GetInt("playerGold", 0);
		for(int i=0; i<armoryData.itemBought.Length; i++) {
			armoryData.itemBought[i] = GetBool("itemBought" + i, false);
		}
		for(int i=0; i<armoryData.itemEquipped.Length; i++) {
			armoryData.itemEquipped[i] = GetBool("itemEquipped" + i, false);
		}
		for(int i=0; i<armoryData.itemPrice.Length; i++) {
			armoryData.itemPrice[i] = PlayerPrefs.GetInt("itemPrice" + i, defaultPrice[i]);
		}
		for(int i=0; i<armoryData.consumablesAmount.Length; i++) {
			armoryData.consumablesAmount[i] = PlayerPrefs.GetInt("consumablesAmount" + i, 0);
		}
		armoryData.consumablesEquipped = PlayerPrefs.GetInt("consumablesEquipped", 0);
		for(int i=0; i<armoryData.pilotUnlocked.Length; i++) {
			// A new save unlocks only pilot 0.
			armoryData.pilotUnlocked[i] = GetBool("pilotUnlocked" + i, i == 0);
		}
	}
	
	public void SaveArmoryStatus() {
		PlayerPrefs.SetInt("playerGold", armoryData.playerGold);
		for(int i=0; i<armoryData.itemBought.Length; i++) {
			SetBool("itemBought" + i, armoryData.itemBought[i]);
		}
		for(int i=0; i<armoryData.itemEquipped.Length; i++) {
			SetBool("itemEquipped" + i, armoryData.itemEquipped[i]);
		}
		for(int i=0; i<armoryData.itemPrice.Length; i++) {
			PlayerPrefs.SetInt("itemPrice" + i, armoryData.itemPrice[i]);
		}
		for(int i=0; i<armoryData.consumablesAmount.Length; i++) {
			PlayerPrefs.SetInt("consumablesAmount" + i, armoryData.consumablesAmount[i]);
		}
		PlayerPrefs.SetInt("consumablesEquipped", armoryData.consumablesEquipped);
		for(int i=0; i<armoryData.pilotUnlocked.Length; i++) {
			SetBool("pilotUnlocked" + i, armoryData.pilotUnlocked[i]);
		}
		// Writes the preferences at once instead of waiting for the application to quit.
		PlayerPrefs.Save();
	}
	
	private void LoadPlayerRecords() {
		recordsData.totalGold = PlayerPrefs.GetInt("totalGold", 0);
		recordsData.totalMedals = PlayerPrefs.GetInt("totalMedals", 0);
		recordsData.totalKills = PlayerPrefs.GetInt("totalKills", 0);
		recordsData.totalMissionsCompleted = PlayerPrefs.GetInt("totalMissionsCompleted", 0);
		recordsData.highestWave = PlayerPrefs.GetInt("highestWave", 0);
		recordsData.numGamePlayed = PlayerPrefs.GetInt("numGamePlayed", 0);
		recordsData.secondsPlayed = PlayerPrefs.GetInt("secondsPlayed", 0);
		recordsData.waveRatio = PlayerPrefs.GetFloat("waveRatio", 0);
		// The rank is not stored; it is recomputed from the loaded count.
		UpdateRank();
	}
	
	// One rank for each 5 mission levels completed, from 1 up to the last of the 11.
	private void UpdateRank() {
		// With 12 completed, 12/5 + 1 gives rank 3. With 60, the 13 is clamped to rankName's
		// length, 11.
		recordsData.playerRank = Mathf.Clamp(recordsData.totalMissionsCompleted/5 + 1, 1, recordsData.rankName.Length);
	}
	
	public void SavePlayerRecords() {
		// Recomputed first, so the rank matches the totals being written.
		UpdateRank();
		PlayerPrefs.SetInt("totalGold", recordsData.totalGold);
		PlayerPrefs.SetInt("totalMedals", recordsData.totalMedals);
		PlayerPrefs.SetInt("totalKills", recordsData.totalKills);
		PlayerPrefs.SetInt("totalMissionsCompleted", recordsData.totalMissionsCompleted);
		PlayerPrefs.SetInt("highestWave", recordsData.highestWave);
		PlayerPrefs.SetInt("numGamePlayed", recordsData.numGamePlayed);
		PlayerPrefs.SetInt("secondsPlayed", recordsData.secondsPlayed);
		PlayerPrefs.SetFloat("waveRatio", recordsData.waveRatio);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// At the game's end: the run's records, and the Action-Cam mode unlocked by playing once.
	/// </summary>
	public void SaveGameEnd(int wave, float seconds) {
		recordsData.highestWave = Mathf.Max(recordsData.highestWave, wave);
		// This is a running mean and must come before numGamePlayed++. An average of 4 over 3
		// games plus wave 8 gives (12 + 8) / 4 = 5.
		recordsData.waveRatio = (recordsData.waveRatio * recordsData.numGamePlayed + wave) / (recordsData.numGamePlayed + 1);
		recordsData.numGamePlayed++;
		recordsData.secondsPlayed += Mathf.RoundToInt(seconds);
		armoryData.itemBought[6] = true;
		
		// Each block calls PlayerPrefs.Save on its own.
		SavePlayerRecords();
		SaveArmoryStatus();
	}
	
	private void LoadMissionRecords() {
		// Reset before summing, so loading again doesn't double the total of every mission's
		// maxLevel.
		missionsData.totalMissionLevels = 0;
		for(int i=0; i<missionsData.missions.Count; i++) {
			Mission mission = missionsData.missions[i] as Mission;
			mission.levelAchieved = PlayerPrefs.GetInt("missionLevel" + i, 0);
			missionsData.totalMissionLevels += mission.maxLevel;
		}
		for(int i=0; i<missionsData.currentMissions.Length; i++) {
			// A missing key reads as -1, an empty slot.
			missionsData.currentMissions[i] = PlayerPrefs.GetInt("currentMission" + i, -1);
		}
		// Empty slots take the next missions not yet finished; a new save gets the first three.
		missionsData.FillCurrentMissions();
	}
	
	public void SaveMissionRecords() {
		for(int i=0; i<missionsData.missions.Count; i++) {
			// Levels are keyed by list position, so renumbering the missions list would move the
			// saved levels.
			PlayerPrefs.SetInt("missionLevel" + i, (missionsData.missions[i] as Mission).levelAchieved);
		}
		for(int i=0; i<missionsData.currentMissions.Length; i++) {
			PlayerPrefs.SetInt("currentMission" + i, missionsData.currentMissions[i]);
		}
		PlayerPrefs.Save();
	}
	
	private void LoadGameOptions() {
		optionsData.optionMusic = GetBool("optionMusic", true);
		optionsData.optionSound = GetBool("optionSound", true);
		optionsData.optionVibrate = GetBool("optionVibrate", true);
		optionsData.invertControl = GetBool("invertControl", false);
		optionsData.skipTutorial = GetBool("skipTutorial", false);
		// On a new save, only music, sound, vibration and firstTimer start true.
		optionsData.firstTimer = GetBool("firstTimer", true);
		optionsData.calibration = PlayerPrefs.GetFloat("calibration", 0);
	}
	
	public void SaveGameOptions() {
		SetBool("optionMusic", optionsData.optionMusic);
		SetBool("optionSound", optionsData.optionSound);
		SetBool("optionVibrate", optionsData.optionVibrate);
		SetBool("invertControl", optionsData.invertControl);
		SetBool("skipTutorial", optionsData.skipTutorial);
		SetBool("firstTimer", optionsData.firstTimer);
		PlayerPrefs.SetFloat("calibration", optionsData.calibration);
		PlayerPrefs.Save();
	}
}
