/*
 * Ends a game from the game-over screen. It gathers this run's score, the saved records and the
 * armory state, then sends a session-end event and a session-analytics event. It closes the
 * session and game-over events, opens the main-menu one, stops all audio, resets the score and
 * loads the main menu scene. Every value sent is read before ResetScore, which runs last before
 * the scene load.
 */
using UnityEngine;

public class BtnMainMenu : MonoBehaviour {
	
	public GameObject backgroundImage;
	
	private FlurryController flurryController;
	
	void Start(){
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
	}
	
	void OnClick (){
		GameObject savedData = GameObject.FindGameObjectWithTag("Saved Game");
		GameObject scoreObj = GameObject.FindGameObjectWithTag("Score");
		PlayerRecords recordsData = savedData.GetComponent<PlayerRecords>();
		ArmoryStatus armoryData = savedData.GetComponent<ArmoryStatus>();
		CurrentScore scoreData = scoreObj.GetComponent<CurrentScore>();
		
		string pilotName = string.Empty;
		// Pilot indices 0 to 4 map to a code; any other value leaves pilotName empty.
		switch (scoreData.selectedPilot){
			case 0:
				pilotName = "US"; break;
			case 1:
				pilotName = "RUS"; break;
			case 2:
				pilotName = "UK"; break;
			case 3:
				pilotName = "FR"; break;
			case 4:
				pilotName = "KOR"; break;
		}
		
		//Event to Send
		//Session analytic
		flurryController.EventGameSessionEnd(
			pilotName,
			scoreData.wave.ToString(),
			recordsData.highestWave.ToString(),
			scoreData.kills.ToString(),
			scoreData.gold.ToString(),
			armoryData.playerGold.ToString(),
			scoreData.medals.ToString(),
			recordsData.totalMedals.ToString(),
			recordsData.rankName[recordsData.playerRank-1],
			scoreData.missionsCompleted + "/" + recordsData.totalMissionsCompleted
		);
		
		
		//Mission Session
		string total_enemySpawned = scoreData.kills.ToString() + "/enemySpawned";
		// These pair the run's counts with a literal label, e.g. 12 kills gives "12/enemySpawned".
		string total_coinsSpawned = scoreData.gold.ToString() + "/coinsSpawned";
		string consumable_used_status = string.Empty;
		// The equipped index is one above the amount slot: 1 bomb reads slot 0, 2 repair slot 1, 3
		// flare slot 2; 0 gives "none" and anything else stays empty.
		int consumableEquippedIndex = armoryData.consumablesEquipped;
		if (consumableEquippedIndex == 0){		//none
			consumable_used_status = "none";
		}
		else if (consumableEquippedIndex == 1){	//bomb
			consumable_used_status = "bomb/amountUse/" + armoryData.consumablesAmount[0].ToString();
		}
		else if (consumableEquippedIndex == 2){	//repair
			consumable_used_status = "repair/amountUse/" + armoryData.consumablesAmount[1].ToString();
		}
		else if (consumableEquippedIndex == 3){	//flare
			consumable_used_status = "flare/amountUse/" + armoryData.consumablesAmount[2].ToString();
		}
		
		// Each equipped item appends its name and a slash, e.g. slots 0 and 2 give
		// "Regen/Magnet/"; with nothing equipped the string stays empty.
		string item_active = string.Empty;
		if (armoryData.itemEquipped[0])
			item_active += "Regen/";
		if (armoryData.itemEquipped[1])
			item_active += "Crosshair/";
		if (armoryData.itemEquipped[2])
			item_active += "Magnet/";
		if (armoryData.itemEquipped[3])
			item_active += "ExtraGun/";
		if (armoryData.itemEquipped[4])
			item_active += "RapidFire/";
		if (armoryData.itemEquipped[5])
			item_active += "Laser/";
		
		flurryController.EventGameSessionAnalytics(
			pilotName,
			scoreData.wave.ToString(),
			total_enemySpawned,
			total_coinsSpawned,
			"healthRatio",
			"powerupRatio",
			consumable_used_status,
			item_active,
			recordsData.waveRatio.ToString() + "/" + recordsData.numGamePlayed.ToString() + "/" + recordsData.secondsPlayed.ToString()
		);
		
		//Back to main menu
		flurryController.EventGameSessionBeginEnd();
		flurryController.EventGameOverMenuOpenEnd();
		flurryController.EventMainMenuOpenStart();
		
		AudioController.StopAll();
		// The reset must follow both analytics calls, which read scoreData's wave, kills and gold.
		scoreData.ResetScore();
		Application.LoadLevel("InfiniteSkyMainMenu");
	}
	
	
	void OnPress (bool isDown){
		if (isDown){
			backgroundImage.GetComponent<UISprite>().spriteName = "button_resume_down";
		}
		else{
			backgroundImage.GetComponent<UISprite>().spriteName = "button_resume_up";
		}
		backgroundImage.transform.localScale = new Vector3(48f, 48f, 1f);
	}
	
}
