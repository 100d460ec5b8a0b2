/*
 * Loadout screen's Next button. On click it closes the loadout analytics event, opens the
 * mode-select event, and loads the SelectMode scene.
 */
using UnityEngine;

public class BtnLoadoutNext : MonoBehaviour
{
	private FlurryController flurryController;
	
	void Start ()
	{
    	flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
	}
	
	void OnClick()
	{
		flurryController.EventLoadoutMenuOpenEnd();
		flurryController.EventSelectGameModeMenuOpenStart();
		Application.LoadLevel("SelectMode");
	}
}
