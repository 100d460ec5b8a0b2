/*
 * On click, opens the pilot profile view (hangar state 5). From states below 5 the archives paper
 * shows first. From plane specs (6) or enemy intel (7), the plane pictures and both descriptions
 * are hidden, plane and enemy states reset to 0 and both buttons rise, with the matching close
 * event logged.
 */
using UnityEngine;

public class ClickPilot : MonoBehaviour {
	public GameObject root;
	private FlurryController flurryController;
	
	void Start(){
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();		
	}
	
	void OnClick(){
		
		print("Pilot Profile");
		flurryController.EventPilotProfileMenuOpenStart();
		if(root.GetComponent<HangarController>().hangarState < 5 )
			root.GetComponent<HangarController>().ShowArchivesPaper();
		
		if(root.GetComponent<HangarController>().hangarState == 6){
			root.GetComponent<HangarController>().HidePlanePics();
			root.GetComponent<HangarController>().HidePlaneDesc();
		root.GetComponent<HangarController>().HideEnemyDesc();
		root.GetComponent<HangarController>().planeState = 0;
			root.GetComponent<HangarController>().enemyState = 0;
		root.GetComponent<ButtonController>().PlaneUp();
		root.GetComponent<ButtonController>().EnemyUp();
		flurryController.EventPlaneProfileMenuOpenEnd();
		}
		if(root.GetComponent<HangarController>().hangarState == 7){
			root.GetComponent<HangarController>().HidePlanePics();
			root.GetComponent<HangarController>().HidePlaneDesc();
		root.GetComponent<HangarController>().HideEnemyDesc();
		root.GetComponent<HangarController>().planeState = 0;
			root.GetComponent<HangarController>().enemyState = 0;
		root.GetComponent<ButtonController>().PlaneUp();
		root.GetComponent<ButtonController>().EnemyUp();
		flurryController.EventEnemyIntelMenuOpenEnd();
		}
		
		// Skipped when already in state 5, so a repeat click only logs; otherwise the selection
		// resets and the view opens on pilot 1 with description (0,0).
		if(root.GetComponent<HangarController>().hangarState != 5 ){
			root.GetComponent<PilotController>().ResetSelection();
			root.GetComponent<HangarController>().hangarState = 5;
			root.GetComponent<HangarController>().pilotState = 1;
			root.GetComponent<HangarController>().ShowPilotPics();
		root.GetComponent<HangarController>().ShowPilotDesc(0,0);
		root.GetComponent<ButtonController>().PilotDown();
	}
}
}
