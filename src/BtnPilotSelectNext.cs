/*
 * Pilot-select Next button. It logs the end of pilot selection and the start of the loadout menu
 * with analytics, then loads the loadout scene.
 */
using UnityEngine;

public class BtnPilotSelectNext : MonoBehaviour {
	private FlurryController flurryController;
    void Start () {
    	flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
    }

    void OnClick () {
        flurryController.EventPilotSelectionMenuOpenEnd();
		flurryController.EventLoadoutMenuOpenStart();
        Application.LoadLevel("infiniteSkyLoadout");
    }
}
