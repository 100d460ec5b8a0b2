/*
 * Credits button in the options menu. It ends the options analytics event, starts the credits
 * event, and loads the credit roll scene.
 */
using UnityEngine;

public class ClickCredits : MonoBehaviour {
	private FlurryController flurryController;
    void Start () {
    	flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
    }

    void OnClick () {
        flurryController.EventOptionsMenuOpenEnd();
		flurryController.EventCreditsMenuOpenStart();
        Application.LoadLevel("InfiniteSkyCreditRoll");
    }
}
