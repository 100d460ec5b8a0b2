using UnityEngine;

/// <summary>
/// Runs the current missions in the level: enables them at its start, rewards and levels up each
/// accomplished one, and disables them all when the level ends.
/// </summary>
public class MissionsController : MonoBehaviour {
	
	private LevelInfo levelData;
	private SavedMissions missionsData;
	private NotificationSign notificationSign;
	private bool missionsRunning;
	
	/// <summary>
	/// Called by LevelInfo at the level's start, once the saved game and the GUI are found.
	/// </summary>
	public void InitializeMissions() {
		levelData = GetComponent<LevelInfo>();
		missionsData = levelData.missionsData;
		
		NotificationSign[] signs = levelData.guiObject.GetComponentsInChildren<NotificationSign>();
		if(signs.Length > 0) {
			notificationSign = signs[0];
		}
		
		for(int i=0; i<missionsData.currentMissions.Length; i++) {
			StartMission(missionsData.currentMissions[i]);
		}
		
		// Added after GUIInterface's listener (made with the GUI), whose medal figure adds the
		// reward itself before scoreData.medals has it.
		Messenger.AddListener<Mission>("MissionAccomplished", OnMissionAccomplished);
		missionsRunning = true;
	}
	
	/// <summary>
	/// The level ends (the GameController goes with its scene): every mission still running stops.
	/// </summary>
	void OnDisable() {
		if(!missionsRunning) {
			return;
		}
		
		missionsRunning = false;
		Messenger.RemoveListener<Mission>("MissionAccomplished", OnMissionAccomplished);
		
		for(int i=0; i<missionsData.currentMissions.Length; i++) {
			if(missionsData.currentMissions[i] != -1) {
				Mission mission = missionsData.missions[missionsData.currentMissions[i]] as Mission;
				
				// An accomplished mission was disabled already.
				if(mission.enabled) {
					mission.Disable();
				}
			}
		}
	}
	
	private void StartMission(int index) {
		if(index != -1) {
			Mission mission = missionsData.missions[index] as Mission;
			mission.levelData = levelData;
			mission.Enable();
		}
	}
	
	private void OnMissionAccomplished(Mission theMission) {
		theMission.Disable();
		
		levelData.scoreData.medals += theMission.medalReward;
		levelData.scoreData.missionsCompleted++;
		theMission.levelAchieved++;
		
		if(notificationSign) {
			notificationSign.AddNotification("Mission Accomplished", theMission.name);
		}
		
		// Past its last level the mission leaves its slot, and the next one takes it for the rest
		// of the level.
		int slot = System.Array.IndexOf(missionsData.currentMissions, missionsData.missions.IndexOf(theMission));
		if(slot != -1 && theMission.levelAchieved >= theMission.maxLevel) {
			missionsData.currentMissions[slot] = -1;
			missionsData.FillCurrentMissions();
			StartMission(missionsData.currentMissions[slot]);
		}
		
		levelData.saveController.SaveMissionRecords();
	}
}
