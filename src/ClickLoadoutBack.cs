/*
 * Back button on the loadout screen. It ends the loadout analytics event, restarts the
 * pilot-selection event, and loads the pilot select scene again.
 */
using UnityEngine;

public class ClickLoadoutBack : MonoBehaviour {
	private FlurryController flurryController;
    void Start () {
    	flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
    }

    void OnClick () {
        flurryController.EventLoadoutMenuOpenEnd();
		flurryController.EventPilotSelectionMenuOpenStart();
        Application.LoadLevel("InfiniteSkyPilotSelect");
    }
}
