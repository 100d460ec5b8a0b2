/*
 * Back button on the credits screen. It closes the credits analytics event, reopens the options
 * event, and returns to the option menu scene.
 */
using UnityEngine;

public class ClickCreditsBack : MonoBehaviour {
	private FlurryController flurryController;
    void Start () {
    	flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
    }

    void OnClick () {
        flurryController.EventCreditsMenuOpenEnd();
		flurryController.EventOptionsMenuOpenStart();
        Application.LoadLevel("InfiniteSkyOptionMenu");
    }
}
