/*
 * Back button on pilot select. It ends the pilot-selection analytics event, restarts the main-menu
 * event, and reloads the main menu scene.
 */
using UnityEngine;

public class ClickPilotSelectBack : MonoBehaviour {
	private FlurryController flurryController;
    void Start () {
    	flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
    }

    void OnClick () {
        flurryController.EventPilotSelectionMenuOpenEnd();
		flurryController.EventMainMenuOpenStart();
        Application.LoadLevel("InfiniteSkyMainMenu");
    }
}
