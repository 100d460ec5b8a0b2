/*
 * On the mode-select screen, reports the chosen control scheme and game mode to analytics, then
 * switches from the mode-select event to the loading one and loads the Loading scene. Controller
 * and score are looked up on each click rather than cached.
 */
using UnityEngine;

public class BtnGo : MonoBehaviour {
	
	FlurryController flurryController;
	CurrentScore scoreData;
	
	void OnClick (){
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
		scoreData = GameObject.FindGameObjectWithTag("Score").GetComponent<CurrentScore>();
		
		// Values outside 0 to 2 match no case, so no selection event is sent for them.
		switch (scoreData.selectedControl){
			case 0:
				flurryController.EventSelectControllerMode("Joypad"); break;
			case 1:
				flurryController.EventSelectControllerMode("Basic"); break;
			case 2:
				flurryController.EventSelectControllerMode("Advanced"); break;
		}
		
		switch (scoreData.selectedMode){
			case 0:
				flurryController.EventSelectGameMode("Classic"); break;
			case 1:
				flurryController.EventSelectGameMode("Action-Cam"); break;
			case 2:
				flurryController.EventSelectGameMode("Hyper"); break;
		}
		
		flurryController.EventSelectGameModeMenuOpenEnd();
		flurryController.EventLoadingMenuOpenStart();
		
		Application.LoadLevel("Loading");
	}
	
}
