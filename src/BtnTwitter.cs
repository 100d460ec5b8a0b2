/*
 * Shares the run's result to Twitter from the game-over screen. It logs the click, disables the
 * other game-over buttons via broadcast, and initializes the controller. When logged in it posts
 * kills, wave, gold and rank name as a status. Otherwise it shows login, so posting needs another
 * click.
 */
using UnityEngine;

public class BtnTwitter : MonoBehaviour {
	
	private TwitterController twitterController;
	private FlurryController flurryController;
	
	void Start (){
		twitterController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<TwitterController>();
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
	}
	
	void OnClick (){
		flurryController.EventGameOverTwitterButtonClick();
		Messenger.Broadcast("OnDisableAllGameOverButton");
		twitterController.init();
		if (twitterController.isLoggedIn()){
			CurrentScore scoreData = GameObject.FindGameObjectWithTag("Score").GetComponent<CurrentScore>();
			PlayerRecords recordsData = GameObject.FindGameObjectWithTag("Saved Game").GetComponent<PlayerRecords>();
			string s_waves = scoreData.wave.ToString();
			string s_kills = scoreData.kills.ToString();
			string s_bonus = scoreData.gold.ToString();
			// Rank is 1-based, so it is shifted down by one to index rankName.
			string s_rank = recordsData.rankName[recordsData.playerRank-1];
			twitterController.postStatusUpdate("I achieved " + s_kills + " kills in " + s_waves + " wave , got " + s_bonus + " gold & ranked " + s_rank  + " in infinite sky @fentazagames");
		}
		else{
			twitterController.showLogin();
		}
	}
	
}
