/*
 * On a click, closes the armory (state 1) or records (state 2) frame and hides the hangar buttons.
 * It then saves the armory status, sends the hangar-end and main-menu-start analytics events and
 * loads the main menu scene.
 */
using UnityEngine;

public class ClickMainMenu : MonoBehaviour {
	
	public GameObject root;	
	FlurryController flurryController;
	
	void Start()
	{
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
	}
	
	void OnClick () {
		print("Main Menu");
		if(root.GetComponent<HangarController>().hangarState == 1) {
			root.GetComponent<HangarController>().HideArmoryFrame();
		}
		if(root.GetComponent<HangarController>().hangarState == 2) {
			root.GetComponent<HangarController>().HideRecordsFrame();
		}
		root.GetComponent<HangarController>().HideHangarButtons();
		root.GetComponent<ButtonController>().MainMenuDown();
		// Saving comes before the scene load, since loading the new scene replaces this one.
		var savedGame = GameObject.FindGameObjectWithTag("Saved Game").GetComponent<SaveGameController>();
		savedGame.SaveArmoryStatus();
		flurryController.EventHangarMenuOpenEnd();
		flurryController.EventMainMenuOpenStart();
		Application.LoadLevel("InfiniteSkyMainMenu");
	}	
}
