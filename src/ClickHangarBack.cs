/*
 * Closes any open archives view (pilot 5, plane 6, enemy 7) with its analytics end event and swaps
 * the archives buttons for the hangar buttons. Unlike ClickBack, it neither resets hangarState nor
 * raises the tab buttons, so the state still names the last view after this runs.
 */
using UnityEngine;

public class ClickHangarBack : MonoBehaviour {
	
	public GameObject root;	
	FlurryController flurryController;
	
	void Start()
	{
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
	}
	

	void OnClick () {
		// A state above 4 means one of the archives views drawn on the paper is open.
		if(root.GetComponent<HangarController>().hangarState > 4) {
			root.GetComponent<HangarController>().HideArchivesPaper();
		}
		if(root.GetComponent<HangarController>().hangarState == 5) {
			root.GetComponent<HangarController>().HidePilotPics();
			root.GetComponent<HangarController>().HidePilotDesc();
			root.GetComponent<HangarController>().pilotState = 0;
			flurryController.EventPilotProfileMenuOpenEnd();
		}
		// The plane and enemy views are closed the same way and differ only in their analytics
		// event.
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
		flurryController.EventArchivesMenuOpenEnd();
	}	
}
