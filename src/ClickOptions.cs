/*
 * Options button in the main menu. It logs leaving the main menu and opening options, then loads
 * the option menu scene.
 */
using UnityEngine;

public class ClickOptions : MonoBehaviour {
	private FlurryController flurryController;
    void Start () {
    	flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
    }

    void OnClick () {
        flurryController.EventMainMenuOpenEnd();
		flurryController.EventOptionsMenuOpenStart();
        Application.LoadLevel("InfiniteSkyOptionMenu");
    }
}
