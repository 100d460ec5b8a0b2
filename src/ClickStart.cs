/*
 * Start button in the main menu. It logs leaving the main menu, then sends first-time players
 * straight into the Game scene with a gold bonus, and everyone else to pilot select.
 */
using UnityEngine;

public class ClickStart : MonoBehaviour {
	private FlurryController flurryController;
	private GameObject savedGame;
    void Start () {
    	flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
    }

    void OnClick () {
        flurryController.EventMainMenuOpenEnd();
		flurryController.EventPilotSelectionMenuOpenStart();
		savedGame = GameObject.FindGameObjectWithTag("Saved Game");
        
        // The 2500 gold is saved at once, and the first-timer flag is cleared and saved too, so a
        // later Start never grants the bonus again.
        if(savedGame.GetComponent<SavedOptions>().firstTimer)
        {
            savedGame.GetComponent<ArmoryStatus>().playerGold += 2500;
            //save gold
            savedGame.GetComponent<SaveGameController>().SaveArmoryStatus();
            
            // disable first timer
            savedGame.GetComponent<SavedOptions>().firstTimer = false;
            savedGame.GetComponent<SaveGameController>().SaveGameOptions();
            
            Application.LoadLevel("Game");
        }
        else {
        	Application.LoadLevel("InfiniteSkyPilotSelect");
        }
    }
}
