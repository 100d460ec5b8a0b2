/*
 * Hangar button in the main menu. It logs leaving the main menu and entering the hangar, then
 * loads the hangar menu scene.
 */
using UnityEngine;

public class ClickHangar : MonoBehaviour {
	private FlurryController flurryController;
    void Start () {
    	flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
    }

    void OnClick () {
        flurryController.EventMainMenuOpenEnd();
		flurryController.EventHangarMenuOpenStart();
        Application.LoadLevel("InfiniteSkyHangarMenu");
    }
}
