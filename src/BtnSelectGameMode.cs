/*
 * Handles game-mode selection, storing the mode index in the score object and colouring the
 * selected label yellow. It shows a description and hides the Go button while a mode is locked.
 * Action mode needs itemBought[6], and Hyper needs playerRank 5 or higher.
 */
using UnityEngine;

public class BtnSelectGameMode : MonoBehaviour {
	
	public UILabel notificationText;
	public GameObject btnGo;
	
	public UILabel lblClassic;
	public UILabel lblAction;
	public UILabel lblHyper;
	
	CurrentScore scoreData;
	PlayerRecords recordsData;
	ArmoryStatus armoryData;
	
	void Awake (){
		GameObject saved = GameObject.FindGameObjectWithTag("Saved Game");
		GameObject scorekeeper = GameObject.FindGameObjectWithTag("Score");
		scoreData = scorekeeper.GetComponent<CurrentScore>();
		recordsData = saved.GetComponent<PlayerRecords>();
		armoryData = saved.GetComponent<ArmoryStatus>();
	}
	
	void OnClassicSelected (bool selected){
		if (selected){
			scoreData.selectedMode = 0;
			lblClassic.color = Color.yellow;
		}
		else{
			lblClassic.color = Color.white;
		}
		notificationText.text = "The original Infinite Sky dogfight experience";
		btnGo.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// selectedMode is set even for a locked mode; only hiding btnGo stops starting it.
	/// </summary>
	void OnFPSSelected (bool selected){
		if (selected){
			scoreData.selectedMode = 1;
			lblAction.color = Color.yellow;
			// Slot 6 of itemBought gates this mode; while it is false the Go button is hidden.
			if (!armoryData.itemBought[6]){
				notificationText.text = "See the world in a whole new point of view\nUnlock this mode by playing the game once";
				btnGo.SetActiveRecursively(false);
			}
			else{
				notificationText.text = "See the world in a whole new point of view";
				btnGo.SetActiveRecursively(true);
			}
		}
		else{
			lblAction.color = Color.white;
		}
	}
	
	void OnHyperSelected (bool selected){
		if (selected){
			scoreData.selectedMode = 2;
			lblHyper.color = Color.yellow;
			// Ranks 1 to 4 keep Hyper locked, e.g. rank 4 hides Go and rank 5 shows it.
			if (recordsData.playerRank < 5){
				notificationText.text = "Twice the speed, twice the fun!\nComplete more missions until Lieutenant rank to unlock";
				btnGo.SetActiveRecursively(false);
			}
			else{
				notificationText.text = "Twice the speed, twice the fun!";
				btnGo.SetActiveRecursively(true);
			}
		}
		else{
			lblHyper.color = Color.white;
		}
	}
	
}
