/*
 * Back button in the options menu. It writes the current options to the save, logs the menu change
 * with analytics, and returns to the main menu.
 */
using UnityEngine;

public class ClickOptionBack : MonoBehaviour {
	private FlurryController flurryController;
    void Start () {
    	flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
    }

    void OnClick () {
    	// The save runs before LoadLevel, so toggles changed on this screen are persisted before
    	// the scene goes away.
    	GameObject savedGame = GameObject.FindGameObjectWithTag("Saved Game");
    	savedGame.GetComponent<SaveGameController>().SaveGameOptions();
    	
        flurryController.EventOptionsMenuOpenEnd();
		flurryController.EventMainMenuOpenStart();
        Application.LoadLevel("InfiniteSkyMainMenu");
    }
}
