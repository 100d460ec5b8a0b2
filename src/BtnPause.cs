/*
 * HUD pause button that broadcasts PauseButtonPress with true and opens the pause-menu analytics
 * event. Presses swap the up and down sprites.
 */
using UnityEngine;

public class BtnPause : MonoBehaviour {

	private LevelInfo levelData;
	
	private FlurryController flurryController;
	
	void Start (){
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
	}
	
	void Awake (){
		GUIInterface guiInterface = transform.root.GetComponent<GUIInterface>();
		levelData = guiInterface.levelData;	//directly get LevelInfo for better performance
	}
	
	void OnClick (){		
		// The isPaused check keeps further taps from broadcasting again while already paused.
		if (!levelData.isPaused){
			Messenger.Broadcast<bool>("PauseButtonPress", true);
			
			flurryController.EventPauseMenuOpenStart();
		}
	}
	
	void OnPress (bool isDown){
		if (isDown){
			GetComponent<UISprite>().spriteName = "button_pause_down.png";
		}
		else{
			GetComponent<UISprite>().spriteName = "button_pause_up.png";
		}
	}
	
}
