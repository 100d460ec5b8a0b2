/*
 * Shares the run's result to Facebook from the game-over screen. It logs the click, broadcasts so
 * the other game-over buttons disable, and initializes the controller. With a valid session it
 * posts this run's kills, wave and gold plus the saved rank name. Otherwise it asks for login with
 * publishing permissions, and nothing is posted on that click.
 */
using UnityEngine;

public class BtnFacebook : MonoBehaviour {
	
	private FacebookController facebookController;
	private FlurryController flurryController;
	
	void Start (){
		facebookController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FacebookController>();
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
	}
	
	void OnClick (){
		flurryController.EventGameOverFacebookButtonClick();
		Messenger.Broadcast("OnDisableAllGameOverButton");
		facebookController.init();
		if (facebookController.isSessionValid()){
			CurrentScore scoreData = GameObject.FindGameObjectWithTag("Score").GetComponent<CurrentScore>();
			PlayerRecords recordsData = GameObject.FindGameObjectWithTag("Saved Game").GetComponent<PlayerRecords>();
			string s_waves = scoreData.wave.ToString();
			string s_kills = scoreData.kills.ToString();
			string s_bonus = scoreData.gold.ToString();
			// playerRank counts from 1, so rank 1 reads rankName[0].
			string s_rank = recordsData.rankName[recordsData.playerRank-1];
			facebookController.showPostMessageDialogWithOptions(
				"https://play.google.com/store/apps/details?id=com.fentaza.infinitesky",
				"Infinite Sky Fentaza",
				"http://s6.postimage.org/ghgpinxbl/infinitesky.png",
				"I just achieved " + s_kills + " kills, in " + s_waves + " wave, got " + s_bonus + " gold, and ranked " + s_rank  + " in Infinite Sky");
		
		}
		else{
			// This branch only requests login, so sharing needs another click after the session
			// becomes valid.
			string[] permissions = new string[]{"publish_actions", "user_games_activity"};
			facebookController.loginWithRequestedPermissions(permissions);
		}
	}
	
}
