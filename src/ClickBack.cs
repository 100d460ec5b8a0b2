/*
 * On a click, leaves the archives for the hangar. It hides the archives paper for states above 4
 * and closes the pilot (5), plane (6) or enemy (7) view with its analytics end event. It then
 * swaps the archives buttons for the hangar buttons, raises every archives tab button and resets
 * hangarState to 0.
 */
using UnityEngine;

public class ClickBack : MonoBehaviour {
	
	public GameObject root;	
	FlurryController flurryController;
	
	void Start()
	{
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
	}
	

	void OnClick () {
		// States 5 to 7 are the archives views drawn on the shared paper. State 4 is the archives
		// menu itself, where ClickEnemy has not yet shown the paper.
		if(root.GetComponent<HangarController>().hangarState > 4) {
			root.GetComponent<HangarController>().HideArchivesPaper();
		}
		if(root.GetComponent<HangarController>().hangarState == 5) {
			root.GetComponent<HangarController>().HidePilotPics();
			root.GetComponent<HangarController>().HidePilotDesc();
			root.GetComponent<HangarController>().pilotState = 0;
			flurryController.EventPilotProfileMenuOpenEnd();
		}
		// The plane and enemy views share the picture panel, so both clear planeState and
		// enemyState.
		if(root.GetComponent<HangarController>().hangarState == 6) {
			root.GetComponent<HangarController>().HidePlanePics();
			root.GetComponent<HangarController>().HidePlaneDesc();
			root.GetComponent<HangarController>().HideEnemyDesc();
			root.GetComponent<HangarController>().planeState = 0;
			root.GetComponent<HangarController>().enemyState = 0;
			flurryController.EventPlaneProfileMenuOpenEnd();
		}
		if(root.GetComponent<HangarController>().hangarState == 7) {
			root.GetComponent<HangarController>().HidePlanePics();
			root.GetComponent<HangarController>().HidePlaneDesc();
			root.GetComponent<HangarController>().HideEnemyDesc();
			root.GetComponent<HangarController>().planeState = 0;
			root.GetComponent<HangarController>().enemyState = 0;
			flurryController.EventEnemyIntelMenuOpenEnd();
		}
		print("Back");
		root.GetComponent<HangarController>().HideArchivesButtons();
		root.GetComponent<HangarController>().ShowHangarButtons();
		
		root.GetComponent<ButtonController>().BackDown();
		root.GetComponent<ButtonController>().ArchivesUp();
		root.GetComponent<ButtonController>().PilotUp();
		root.GetComponent<ButtonController>().PlaneUp();
		root.GetComponent<ButtonController>().EnemyUp();
		root.GetComponent<HangarController>().hangarState = 0;
		flurryController.EventArchivesMenuOpenEnd();
		
		
	}	
}
