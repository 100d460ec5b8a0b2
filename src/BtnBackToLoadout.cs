/*
 * Loads the loadout scene when clicked, first closing the mode-select analytics event and opening
 * the loadout one.
 */
using UnityEngine;

public class BtnBackToLoadout : MonoBehaviour {
	
	private FlurryController flurryController;
	
	void Start (){
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
	}
	
	void OnClick (){
		flurryController.EventSelectGameModeMenuOpenEnd();
		flurryController.EventLoadoutMenuOpenStart();
		
		Application.LoadLevel("infiniteSkyLoadout");
	}
	
}
